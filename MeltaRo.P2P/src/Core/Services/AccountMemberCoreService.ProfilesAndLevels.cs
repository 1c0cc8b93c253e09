/*
 * Covers login logging, user profile writes, user-level management, user lookup by key and decimal
 * totals over user, pay and withdraw records, each wrapped in an OperationResult. Most write
 * methods call a repository and treat any positive affected-row count as Success and zero as
 * Error. Profile and level inserts and updates also build an OperationLog from the caller's
 * OperationInfo and write it with a success or failure description before returning. Many methods
 * catch exceptions, log them through Logger.Debug and return Error or QueryNull, while others let
 * repository exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.MyEnum;
using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Data.IServices.Admin;
using MeltaRo.P2P.Data.IServices.User;
using MeltaRo.P2P.Data.Model.Admins;
using MeltaRo.P2P.Data.Model.User;
using MeltaRo.P2P.Common.Extensions;
using Webdiyer.WebControls.Mvc;


namespace MeltaRo.P2P.Core.Services
{
    /// <summary>
    /// 会员基础核心服务
    /// </summary>
    public abstract partial class AccountMemberCoreService : CoreServiceBase, IAccountMemberCoreService
    {
        #region 用户登陆日志
        /// <summary>
        /// 添加登陆日志
        /// </summary>
        /// <param name="model"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public virtual OperationResult InsertLoginLog(LoginLog model, OperationInfo operation)
        {
            // Insert reports the affected row count, and only a positive count is Success. There
            // is no catch here, so a repository exception reaches the caller unchanged.
            int rows = LoginLogRepository.Insert(model);
            if (rows > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }
        #endregion

        #region 用户个人资料
        public virtual OperationResult InsertUserInfo(UserInfo model, OperationInfo operation)
        {
            // An exception from the insert or from either log write is caught below, logged at
            // debug level and turned into a plain Error result.
            try
            {
                int count = UserInfoRepository.Insert(model);
                // The log entry is built from the caller's OperationInfo, then the lines below set
                // fixed category, user and role values on it, replacing whatever the conversion
                // put in those fields.
                var entity = operation.ConvertToEntity<OperationLog>();
                entity.AddDate = DateTime.Now;
                entity.CategoryNum = 100;
                entity.Category = OperationLogEnum.UpdateUser;
                entity.RealName = "admin";
                entity.OperationUser = 1;
                entity.UserName = "admin";
                entity.RoleName = "无角色";
                // The operation log is written in both branches, so a failed insert still leaves a
                // log row that carries the failure description.
                if (count > 0)
                {
                    entity.Description = "UpdateUsers:单个更新用户信息成功";
                    OperationLogRepository.Insert(entity);
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
                else
                {
                    entity.Description = "UpdateUsers:单个更新用户信息失败";
                    OperationLogRepository.Insert(entity);
                    return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("更新用户UpdateUsers失败:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        public virtual OperationResult UpdateUserInfo(Guid id, List<UpdateProperty> propertys, OperationInfo operation)
        {
            try
            {
                // Single throws when no row, or more than one row, has this id. That exception
                // lands in the catch, so the method returns Error and writes no operation log.
                var current = this.UserInfos.Single(s => s.Id == id);
                int count = 0;
                if (current != null)
                {
                    // The entity returned by SetValue for the given properties is what gets saved.
                    // count stays 0 unless Update reports affected rows, which sends control to
                    // the failure branch below.
                    var entity = current.SetValue(propertys);
                    count = UserInfoRepository.Update(entity);
                }
                // The log entry is filled the same way as in InsertUserInfo and is written whether
                // or not the update changed a row.
                var oplog = operation.ConvertToEntity<OperationLog>();
                oplog.AddDate = DateTime.Now;
                oplog.CategoryNum = 100;
                oplog.Category = OperationLogEnum.UpdateUser;
                oplog.RealName = "admin";
                oplog.OperationUser = 1;
                oplog.UserName = "admin";
                oplog.RoleName = "无角色";
                if (count > 0)
                {
                    oplog.Description = "UpdateUsers:单个更新用户信息成功";
                    OperationLogRepository.Insert(oplog);
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
                else
                {
                    oplog.Description = "UpdateUsers:单个更新用户信息失败";
                    OperationLogRepository.Insert(oplog);
                    return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());

                }

            }
            catch (Exception ex)
            {
                Logger.Debug("更新用户UpdateUsers失败:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }
        #endregion

        #region 用户等级
        public virtual OperationResult GetLevelById(int key)
        {
            try
            {
                // A missing key yields null and falls through to QueryNull. A thrown exception
                // also ends in QueryNull, so callers get the same result for "not found" and
                // "failed".
                var model = UserLevelRepository.GetByKey(key);
                if (model != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), model);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetLevelById" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }

        public virtual OperationResult GetLevelList(int page, int pagesize, string name)
        {
            try
            {
                List<UserLevel> models = new List<UserLevel>();
                // A null or empty name applies no filter. Otherwise only levels whose Name
                // contains the text are kept. Both paths sort newest AddDate first before paging
                // with the given page and pagesize.
                if (string.IsNullOrEmpty(name))
                {
                    models = this.UserLevels.OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                }
                else
                {
                    models = this.UserLevels.Where(s => s.Name.Contains(name)).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                }
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), models);
            }
            catch(Exception ex)
            {
                Logger.Debug("GetLevels:"+ex.ToString());
            }
            // Casting null to string makes the call bind to the constructor overload that takes a
            // string third argument.
            return new OperationResult(OperationResultType.Error, "查询失败", (string)null);
        }


        public virtual OperationResult InsertUserLevel(UserLevel model, OperationInfo operation)
        {

            // There is no try/catch here, so an exception from the insert or the log write
            // propagates. The log row, category number 41, is written in both outcomes.
            int count = UserLevelRepository.Insert(model);
            var entity = operation.ConvertToEntity<OperationLog>();
            entity.AddDate = DateTime.Now;
            entity.CategoryNum = 41;
            entity.Category = OperationLogEnum.InsertLinkRole;
            entity.RoleName = "无";
            if (count > 0)
            {
                entity.Description = "插入用户等级UserLevel成功";
                OperationLogRepository.Insert(entity);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
            {
                entity.Description = "插入用户等级UserLevel失败";
                OperationLogRepository.Insert(entity);
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
            }

        }

        public virtual OperationResult UpdateUserLevel(UserLevel model, OperationInfo operation)
        {
            // Like the insert, this overload has no catch and writes the log row, category number
            // 40, whether or not a row was updated.
            int count = UserLevelRepository.Update(model);
            var entity = operation.ConvertToEntity<OperationLog>();
            entity.AddDate = DateTime.Now;
            entity.CategoryNum = 40;
            entity.Category = OperationLogEnum.UpdateLinkRole;
            entity.RoleName = "无";
            if (count > 0)
            {
                entity.Description = "更新用户等级UserLevel成功";
                OperationLogRepository.Insert(entity);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());

            }
            else
            {
                entity.Description = "更新用户等级UserLevel失败";
                OperationLogRepository.Insert(entity);
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());

            }
        }

        public virtual OperationResult UpdateUserLevel(int id, List<UpdateProperty> propertys, OperationInfo operation)
        {
            try
            {
                // Single throws when no level has this id. The catch then returns Error, and it
                // also absorbs any exception raised inside the model overload called below.
                var current = this.UserLevels.Single(s => s.Id == id);
                if (current != null)
                {
                    var entity = current.SetValue(propertys);
                    // Delegating to the model overload reuses its row-count check and operation
                    // logging, so both update paths record the same log entry.
                    return UpdateUserLevel(entity, operation);
                }

            }
            catch(Exception ex)
            {
                Logger.Debug("UpdateUserLevel:"+ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        public virtual OperationResult DeleteUserLevel(UserLevel model, OperationInfo operation)
        {
            try
            {
                // Unlike insert and update, deletes write no operation log. A zero row count or an
                // exception both give Error.
                int count = UserLevelRepository.Delete(model);
                if (count > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());

                }
            }
            catch(Exception ex)
            {
                Logger.Debug("单个DeleteUserLevel:"+ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        public virtual OperationResult DeleteUserLevel(List<int> ids, OperationInfo operation)
        {
            try
            {
                // The whole id list goes to the repository in one call, and any positive count is
                // Success. For example, three ids with only one row deleted still return Success.
                int count = UserLevelRepository.Delete(ids);
                if (count > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());

                }
            }
            catch(Exception ex)
            {
                Logger.Debug("多个DeleteUserLevel:"+ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }
        #endregion

        #region 用户信息


        public virtual OperationResult GetUserById(int key)
        {
            try
            {
                // This follows the same pattern as GetLevelById. A missing key and an exception
                // both produce QueryNull.
                var model = UsersRepository.GetByKey(key);
                if (model != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), model);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetUserById" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }

        /// <summary>
        /// 统计用户资金
        /// </summary>
        /// <param name="where"></param>
        /// <param name="sum"></param>
        /// <returns></returns>
        public decimal GetUserData(Expression<Func<Users, bool>> where, Expression<Func<Users, decimal>> sum)
        {
            // The existence check runs first. When no row matches, 0 is returned and no sum is
            // attempted. Otherwise a second query sums the selector over every matching row. For
            // example, two matching users with 10.5 and 4.5 give 15.0.
            var result = UsersRepository.Entities.Where(where).FirstOrDefault();
            if (result != null)
            {
                return UsersRepository.Entities.Where(where).Sum(sum);
            }
            else { 
                return 0.00M;
            }
            
        }
        /// <summary>
        /// 充值统计
        /// </summary>
        /// <param name="where"></param>
        /// <param name="sum"></param>
        /// <returns></returns>
        public decimal GetUserPayData(Expression<Func<UserPay, bool>> where, Expression<Func<UserPay, decimal>> sum)
        {
            // This uses the same two-step pattern as GetUserData, applied to pay records. No match
            // gives 0, otherwise the selected amounts of all matching rows are summed.
            var result = UserPayRepository.Entities.Where(where).FirstOrDefault();
            if (result != null)
            {
                return UserPayRepository.Entities.Where(where).Sum(sum);
            }
            else { 
                return 0.00M;
            }
        }
        /// <summary>
        /// 提现统计
        /// </summary>
        /// <param name="where"></param>
        /// <param name="sum"></param>
        /// <returns></returns>
        public decimal GetUserWithdrawData(Expression<Func<UserWithdraw, bool>> where, Expression<Func<UserWithdraw, decimal>> sum)
        {
            // This is the same pattern again for withdraw records. The sum runs only after
            // FirstOrDefault has found at least one matching row.
            var result = UserWithdrawRepository.Entities.Where(where).FirstOrDefault();
            if (result != null)
            {
                return UserWithdrawRepository.Entities.Where(where).Sum(sum);
            }
            else { 
                return 0.00M;
            }
        }

        #endregion

    }
}
