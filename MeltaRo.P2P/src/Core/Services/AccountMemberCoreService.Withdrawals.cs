/*
 * Provides withdrawal-record queries and single-record writes for the account service. Reads go
 * through the UserWithdraws query source and writes go through UserWithdrawRepository. The list
 * methods filter by user id, name substring or check status, then order, page and wrap the records
 * in an OperationResult; an exception is logged at debug level and becomes an Error result. Insert
 * and the model-based update also write an OperationLog entry for both outcomes. The id-based
 * update loads a record, applies property changes, then hands off to the model-based update.
 */
using System.Linq;
using System.Collections.Generic;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Common.MyEnum;
using MeltaRo.P2P.Data.IServices.Admin;
using MeltaRo.P2P.Data.IServices.User;
using MeltaRo.P2P.Data.Model.Admins;
using MeltaRo.P2P.Data.Model.User;
using System;
using MeltaRo.P2P.Data.IServices.Company;
using MeltaRo.P2P.Data.Model.Company;
using Webdiyer.WebControls.Mvc;
using MeltaRo.P2P.Core.IServices;

namespace MeltaRo.P2P.Core.Services
{
    /// <summary>
    /// 账户管理公共
    /// </summary>
    public abstract partial class AccountMemberCoreService : CoreServiceBase, IAccountMemberCoreService
    {
        /// <summary>
        /// 用户提现记录
        /// </summary>
        public virtual OperationResult GetUserWithdrawsListByUserId(int page, int pagesize,int userid)
        {
            try
            {
                // The initial empty list is always overwritten by the query result before it is
                // returned.
                var modellist = new List<UserWithdraw>();
                // Orders by Id descending, unlike the other list queries, which order by AddDate;
                // ToPagedList keeps at most pagesize records for the requested page.
                modellist = UserWithdraws.Where(s=>s.UserId==userid).OrderByDescending(s => s.Id).ToPagedList(page, pagesize);

                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), modellist);
            }
            catch (System.Exception ex)
            {
                // The exception is only written to the debug log, and the caller gets the generic
                // Error result below.
                Logger.Debug("GetUserWithdrawList:" + ex.ToString());
            }
            // Reached only when the query threw, because the try block otherwise returns a Success
            // result.
            return new OperationResult(OperationResultType.Error, "查询失败");
        }

        /// <summary>
        /// 获取用户提现列表
        /// </summary>
        public virtual OperationResult GetUserWithdrawList(int page, int pagesize, string name, int type = 0,int typeSuccess=4)
        {
            try
            {
                var modellist = new List<UserWithdraw>();
                
                // With a name, a record must match the name substring and also have one of the two
                // statuses; with the defaults type=0 and typeSuccess=4, only records whose
                // CheckStatus is 0 or 4 are returned.
                if (!string.IsNullOrEmpty(name))
                    modellist = UserWithdraws.Where(s => s.UserName.Contains(name) && (s.CheckStatus == type || s.CheckStatus == typeSuccess)).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                else
                    modellist = UserWithdraws.Where(u => u.CheckStatus == type|| u.CheckStatus == typeSuccess).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), modellist);
            }
            catch (System.Exception ex)
            {
                Logger.Debug("GetUserWithdrawList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "查询失败");
        }

        /// <summary>
        /// 获取用户提现列表
        /// </summary>
        public virtual OperationResult GetUserWithdrawList(int page, int pagesize, string name, List<int> statusList)
        {
            try
            {
                var modellist = new List<UserWithdraw>();

                // When a name is given, statusList is not applied and records are sorted oldest
                // first; without a name, only statuses in statusList match, so an empty list
                // yields an empty page.
                if (!string.IsNullOrEmpty(name))
                    modellist = UserWithdraws.Where(s => s.UserName.Contains(name)).OrderBy(s => s.AddDate).ToPagedList(page, pagesize);
                else
                    modellist = UserWithdraws.Where(u => statusList.Contains(u.CheckStatus)).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);

                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), modellist);
            }
            catch (System.Exception ex)
            {
                Logger.Debug("GetUserWithdrawList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "查询失败");
        }

        /// <summary>
        /// 获取用户提现列表
        /// </summary>
        public virtual OperationResult GetUserWithdrawList(int page, int pagesize, string name)
        {
            try
            {
                var modellist = new List<UserWithdraw>();

                // Without a name there is no status filter, so every withdrawal record is paged,
                // newest AddDate first.
                if (!string.IsNullOrEmpty(name))
                    modellist = UserWithdraws.Where(s => s.UserName.Contains(name)).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                else
                    modellist = UserWithdraws.OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);

                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), modellist);
            }
            catch (System.Exception ex)
            {
                Logger.Debug("GetUserWithdrawList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "查询失败");
        }


        /// <summary>
        /// 获取所有用户提现实体列表
        /// </summary>
        public virtual OperationResult GetUserWithdrawList(int status=0)
        {
            // Declared outside the try so it can be assigned inside it; it is only returned from
            // within the try.
            List<UserWithdraw> modellist;
            try
            {
              
                    // Not paged: ToList loads every record with this CheckStatus, which is 0 when
                    // no argument is passed.
                    modellist = UserWithdraws.Where(u => u.CheckStatus == status).OrderByDescending(s => s.AddDate).ToList();
               
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), modellist);
            }
            catch (System.Exception ex)
            {
                Logger.Debug("GetUserWithdrawList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "查询失败");
        }

        /// <summary>
        /// 用户提现增加单个实体
        /// </summary>
        public virtual OperationResult InsertUserWithdraw(UserWithdraw model, OperationInfo operation)
        {

            // The insert and the log writes sit outside any try, so an exception from the
            // repository propagates to the caller instead of becoming an Error result.
            var result = UserWithdrawRepository.Insert(model);

            // The log entry is built from the caller's operation info, and its date, category and
            // role fields are then overwritten.
            var operationlog = operation.ConvertToEntity<OperationLog>();
            operationlog.AddDate = DateTime.Now;
            operationlog.CategoryNum = (int)OperationLogEnum.Insert;
            operationlog.Category = OperationLogEnum.Insert;
            // RoleName is always set to this fixed text here, whatever the conversion produced;
            // the update method does not set it.
            operationlog.RoleName = "无";

            // Only a positive repository result counts as success; zero or a negative value
            // records a failure log entry and returns Error.
            if (result > 0)
            {
                operationlog.Description = "插入InsertUserWithdraw成功";
                OperationLogRepository.Insert(operationlog);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
            {
                operationlog.Description = "插入InsertUserWithdraw失败";
                OperationLogRepository.Insert(operationlog);
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
            }

        }

        /// <summary>
        /// 用户提现更新单个实体
        /// </summary>
        public virtual OperationResult UpdateUserWithdraw(UserWithdraw model, OperationInfo operation)
        {
            try
            {
                // The update runs first, and the log entry is written afterwards for either
                // outcome.
                var result = UserWithdrawRepository.Update(model);

                var operationlog = operation.ConvertToEntity<OperationLog>();
                operationlog.AddDate = DateTime.Now;
                operationlog.CategoryNum = (int)OperationLogEnum.Update;
                operationlog.Category = OperationLogEnum.Update;
                // If the log insert throws after a successful update, the catch returns Error even
                // though the record was already saved.
                if (result > 0)
                {
                    operationlog.Description = "更新UpdateUserWithdraw成功";
                    OperationLogRepository.Insert(operationlog);
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
                else
                {
                    // No return here; control falls through to the Error result at the end of the
                    // method.
                    operationlog.Description = "更新UpdatUserWithdraw失败";
                    OperationLogRepository.Insert(operationlog);
                }
            }
            catch (System.Exception ex)
            {
                // Catches failures from both the record update and the log insert.
                Logger.Debug("更新UpdatUserWithdraw失败:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 用户提现根据ID修改对应字段
        /// </summary>
        public virtual OperationResult UpdateUserWithdraw(int id, List<UpdateProperty> propertys, OperationInfo operation)
        {
            try
            {
                // Single throws when no record, or more than one record, has this id; the catch
                // then logs the exception and the method returns Error.
                var model = UserWithdraws.Single(s => s.Id == id);

                if (model != null)
                {
                    // The property changes are applied to the loaded record, and the model-based
                    // update then does the save, the logging and the error handling.
                    var newModel = model.SetValue(propertys);
                    return UpdateUserWithdraw(newModel, operation);
                }

            }
            catch (System.Exception ex)
            {
                Logger.Debug("UpdateUserWithdraw:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 用户提现删除单个实体
        /// </summary>
        public virtual OperationResult DeleteUserWithdraw(UserWithdraw model, OperationInfo operation)
        {
            try
            {
                // No operation log is written for deletes; a positive repository result is the
                // only path to Success.
                var result = UserWithdrawRepository.Delete(model);
                if (result > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (System.Exception ex)
            {
                Logger.Debug("单个DeleteUserWithdraw:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 用户提现根据ID值删除多个实体 
        /// </summary>
        public virtual OperationResult DeleteUserWithdraw(List<int> ids, OperationInfo operation)
        {
            try
            {
                // Any count that is not positive, including when no listed id matched, or any
                // exception returns the Error result below.
                var result = UserWithdrawRepository.Delete(ids);
                if (result > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (System.Exception ex)
            {
                Logger.Debug("多个DeleteUserWithdraw:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }
    }
}
