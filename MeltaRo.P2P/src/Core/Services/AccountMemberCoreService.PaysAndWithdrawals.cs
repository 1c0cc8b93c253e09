/*
 * Serves pay and withdrawal records for account members: a filtered, paged search over UserPay
 * rows whose Way is 2, plus UserPay insert, update and delete, and lookups over UserWithdraw rows.
 * Each method returns an OperationResult. Most catch exceptions, log them with Logger.Debug and
 * return a failure result; InsertUserPay and the entity overload of UpdateUserPay let exceptions
 * propagate. Inserts and updates also write an OperationLog row in the pay/withdraw category. The
 * id-based update loads the row, applies the property changes and delegates to the entity
 * overload, so both update paths log the same way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Linq;
using Webdiyer.WebControls.Mvc;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Common.MyEnum;
using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Data.IServices.User;
using MeltaRo.P2P.Data.IServices.Admin;
using MeltaRo.P2P.Data.Model.Admins;
using MeltaRo.P2P.Data.Model.User;

namespace MeltaRo.P2P.Core.Services
{
    public abstract partial class AccountMemberCoreService : CoreServiceBase, IAccountMemberCoreService
    {
        #region UserPay充值提现表

        /// <summary>
        /// Picks one query from whether name and time are empty. Every query keeps Way == 2, orders
        /// by AddDate newest first and pages with page and pagesize. An unparsable time makes
        /// Convert.ToDateTime throw; that is caught and gives the "查询失败" result.
        /// </summary>
        public virtual OperationResult GetUserPayList(int page, int pagesize, string name,string time="")
        {
            try
            {
                // The four conditions below cover each empty/non-empty combination of name and
                // time exactly once, so exactly one branch replaces this empty list.
                List<UserPay> list = new List<UserPay>();
                if (string.IsNullOrEmpty(name) && string.IsNullOrEmpty(time))
                {
                    list = UserPays.Where(s => s.Way == 2).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                }
                if (!string.IsNullOrEmpty(time) && string.IsNullOrEmpty(name))
                {
                    DateTime addTime = Convert.ToDateTime(time);
                    // TruncateTime drops the time of day on both sides, so the date filter matches
                    // on the calendar day of DealTime. For example, a time string with a 15:30
                    // clock part still matches a DealTime of 09:00 on the same day. Ordering stays
                    // on AddDate, not DealTime.
                    list = UserPays.Where(s => s.Way == 2 && DbFunctions.TruncateTime(s.DealTime) == DbFunctions.TruncateTime(addTime)).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                }
                if (!string.IsNullOrEmpty(name) && string.IsNullOrEmpty(time))
                {
                    // The name matches as a substring of any of TranId, BillNo or UserName.
                    list = UserPays.Where(s => s.Way == 2 && (s.TranId.Contains(name) || s.BillNo.Contains(name) || s.UserName.Contains(name))).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                }
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(time))
                {
                    DateTime addTime = Convert.ToDateTime(time);
                    list = UserPays.Where(s => s.Way == 2 && DbFunctions.TruncateTime(s.DealTime) == DbFunctions.TruncateTime(addTime)
                        && (s.TranId.Contains(name) || s.BillNo.Contains(name) || s.UserName.Contains(name))).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                }

                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetUserPayList:" + ex.ToString());
            }
            // Reached only when an exception was caught above.
            return new OperationResult(OperationResultType.QueryNull, "查询失败", (string)null);
        }

        public virtual OperationResult InsertUserPay(UserPay model, OperationInfo operation)
        {
            int isOK = UserPayRepository.Insert(model, true);
            // The log entity is built before the outcome is known, so both the success and failure
            // paths write a log row.
            OperationLog entity = operation.ConvertToEntity<OperationLog>();
            entity.AddDate = DateTime.Now;
            entity.CategoryNum = (int)OperationLogEnum.充值提现;
            entity.Category = OperationLogEnum.充值提现;
            entity.RoleName = "无";
            // Success requires the repository to report at least one affected row; zero yields
            // QueryNull but is still logged.
            if (isOK > 0)
            {
                entity.Description = "插入InsertUserPay成功";
                OperationLogRepository.Insert(entity, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            entity.Description = "插入InsertUserPay失败";
            OperationLogRepository.Insert(entity, true);
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }

        public virtual OperationResult UpdateUserPay(UserPay model, OperationInfo operation)
        {
            // There is no try here, so a repository exception goes to the caller. From the id
            // overload it is caught and logged there.
            int isOK = UserPayRepository.Update(model, true);
            OperationLog entity = operation.ConvertToEntity<OperationLog>();
            entity.AddDate = DateTime.Now;
            entity.CategoryNum = (int)OperationLogEnum.充值提现;
            entity.Category = OperationLogEnum.充值提现;
            if (isOK > 0)
            {
                entity.Description = "更新UpdateUserPay成功";
                OperationLogRepository.Insert(entity, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            entity.Description = "更新UpdateUserPay失败";
            OperationLogRepository.Insert(entity, true);
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }

        public virtual OperationResult UpdateUserPay(int id, List<UpdateProperty> propertys, OperationInfo operation)
        {
            try
            {
                // Single throws when no row, or more than one row, has this id. The catch then
                // turns that into the QueryNull result.
                UserPay user = UserPays.Single(s => s.Id == id);
                if (user != null)
                {
                    // The modified entity goes through the entity overload so the update is logged
                    // like a direct update.
                    var updateUser = user.SetValue(propertys);
                    return UpdateUserPay(updateUser, operation);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateUserPay:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }

        public virtual OperationResult DeleteUserPay(UserPay model, OperationInfo operation)
        {
            try
            {
                // Unlike insert and update, deletes write no operation log; zero deleted rows or
                // an exception gives QueryNull.
                int num = UserPayRepository.Delete(model, true);
                if (num > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("单个DeleteUserPay:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }

        public virtual OperationResult DeleteUserPay(List<int> ids, OperationInfo operation)
        {
            try
            {
                // Success needs only one deleted row. For example, ids {3, 4, 5} where only 3
                // exists gives num 1 and still returns Success.
                int num = UserPayRepository.Delete(ids, true);
                if (num > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("多个DeleteUserPay:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }

        #endregion

        #region UserWithdraw表提现表列

        public virtual OperationResult GetUserWithdrawById(int key)
        {
            try
            {
                // A missing key or a caught exception both end in a NoChanged result rather than
                // QueryNull.
                UserWithdraw result = UserWithdrawRepository.GetByKey(key);
                if (result != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetUserWithdrawById:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.NoChanged, OperationResultType.NoChanged.ToDescription());
        }

        public virtual OperationResult GetUserWithdrawsList()
        {
            try
            {
                // Loads every withdrawal row, newest AddDate first, with no paging.
                var result = UserWithdraws.OrderByDescending(s => s.AddDate).ToList();
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);

            }
            catch (Exception ex)
            {
                Logger.Debug("GetUserWithdrawList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, "查询失败", (string)null);
        }

        public virtual OperationResult GetUserWithdrawsList(int userId)
        {
            try
            {
                // Same ordering as the unfiltered list, limited to one user's withdrawals. A user
                // with none gets Success with an empty list, not QueryNull.
                var result = UserWithdraws.Where(u => u.UserId == userId).OrderByDescending(s => s.AddDate).ToList();
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);

            }
            catch (Exception ex)
            {
                Logger.Debug("GetUserWithdrawsList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, "查询失败", (string)null);
        }

        #endregion
    }
}
