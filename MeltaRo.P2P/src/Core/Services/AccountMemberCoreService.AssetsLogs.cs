/*
 * Queries, inserts and updates member balance-change log records (ChangeAssetsLog) and reports
 * each outcome as an OperationResult. The read methods filter the ChangeAssetsLogs query by user,
 * category number, date range or a text fragment, sort newest first and cut one page with
 * ToPagedList. Query failures are logged and turned into an error result. The write methods save
 * through ChangeAssetsLogRepository and then add an OperationLog entry built from the caller's
 * OperationInfo, recording success or failure. The id-based update loads the record, applies the
 * property changes and hands it to the model-based update, so both updates share one
 * save-and-audit path.
 */
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Data.IServices.Admin;
using MeltaRo.P2P.Data.IServices.User;
using MeltaRo.P2P.Data.Model.Admins;
using MeltaRo.P2P.Data.Model.User;
using System;
using System.Linq;
using System.Linq.Expressions;
using Webdiyer.WebControls.Mvc;
using MyEnum = MeltaRo.P2P.Common.MyEnum;

namespace MeltaRo.P2P.Core.Services
{
    /// <summary>
    /// 会员管理CORESERVICE
    /// </summary>
    public abstract partial class AccountMemberCoreService : CoreServiceBase, ICoreServiceBase, IAccountMemberCoreService
    {
        /// <summary>
        /// 会员资金明细
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pagesize"></param>
        /// <returns></returns>
        public virtual OperationResult GetAssetsLogsItemByuserId(int uid, int pageIndex, int pagesize, int type, string startime, string endtime)
        {
            OperationResult result = null;
            try
            {
                result = new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                // A type greater than zero restricts results to that CategoryNum; zero or negative
                // returns every category.
                if (type > 0)
                {
                    // The date filter applies only when both bounds are non-empty; if either is
                    // empty, the user's whole history is paged.
                    if (startime != "" && endtime != "")
                    {
                        // Text that cannot be parsed makes Convert.ToDateTime throw, which the
                        // catch below turns into the error result.
                        DateTime stime = Convert.ToDateTime(startime);
                        // One day is added so the whole end day is included. An endtime naming day
                        // D becomes midnight at the start of D+1, and the <= test also admits
                        // records stamped exactly at that instant.
                        DateTime etime = Convert.ToDateTime(endtime).AddDays(1);
                        // Sorting newest first happens before paging, so page 1 always holds the
                        // most recent matching entries.
                        result.AppendData = ChangeAssetsLogs.Where(s => s.UserId == uid && s.AddDate >= stime && s.AddDate <= etime && s.CategoryNum == type).OrderByDescending(s => s.AddDate).ToPagedList(pageIndex, pagesize);
                    }
                    else
                    {
                        result.AppendData = ChangeAssetsLogs.Where(s => s.UserId == uid && s.CategoryNum == type).OrderByDescending(s => s.AddDate).ToPagedList(pageIndex, pagesize);
                    }
                }
                else
                {
                    if (startime != "" && endtime != "")
                    {
                        DateTime stime = Convert.ToDateTime(startime);
                        DateTime etime = Convert.ToDateTime(endtime).AddDays(1);
                        result.AppendData = ChangeAssetsLogs.Where(s => s.UserId == uid && s.AddDate >= stime && s.AddDate <= etime).OrderByDescending(s => s.AddDate).ToPagedList(pageIndex, pagesize);
                    }
                    else
                    {
                        result.AppendData = ChangeAssetsLogs.Where(s => s.UserId == uid).OrderByDescending(s => s.AddDate).ToPagedList(pageIndex, pagesize);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception, including date parse errors, yields an error result with no
                // data.
                Logger.Debug("GetChangeAssetsLogList:" + ex.ToString());
                return new OperationResult(OperationResultType.Error, "查询失败");
            }
            return result;
        }

        /// <summary>
        /// 获取 会员余额流水日志 列表
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="name">会员名称</param>
        /// <param name="catalog">流水类型</param>
        /// <returns></returns>
        public virtual OperationResult GetChangeAssetsLogList(int page, int pagesize, string name, int catalog)
        {

            var list = new System.Collections.Generic.List<ChangeAssetsLog>();
            try
            {
                // An empty or null name skips the text search entirely.
                if (string.IsNullOrEmpty(name))
                {
                    // Here only catalog 0 means all categories; unlike the type check above, a
                    // negative catalog is used as a literal CategoryNum filter.
                    if (catalog == 0)
                    {
                        list = ChangeAssetsLogs.OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                    }
                    else
                    {
                        list = ChangeAssetsLogs.Where(s => s.CategoryNum == catalog).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                    }
                }
                else
                {
                    if (catalog == 0)
                    {
                        // The name matches as a substring of any of four fields, so one search
                        // term finds entries by member, description, operator or operator role.
                        list = ChangeAssetsLogs.Where(s => s.UserName.Contains(name) || s.Description.Contains(name) || s.OperationUserName.Contains(name) || s.OperationRole.Contains(name)).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                    }
                    else
                    {
                        list = ChangeAssetsLogs.Where(s => s.CategoryNum == catalog).Where(s => s.UserName.Contains(name) || s.Description.Contains(name) || s.OperationUserName.Contains(name) || s.OperationRole.Contains(name)).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                    }
                }
                // The paged list travels back as the result's data.
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetChangeAssetsLogList:" + ex.ToString());
                return new OperationResult(OperationResultType.Error, "查询失败");
            }
        }

        /// <summary>
        /// 添加 会员余额流水日志
        /// </summary>
        /// <param name="model"></param>
        /// <param name="operation">操作员信息</param>
        /// <returns></returns>
        public virtual OperationResult InsertChangeAssetsLog(ChangeAssetsLog model, OperationInfo operation)
        {
            // A positive return value from the repository is treated as a successful insert.
            var result = ChangeAssetsLogRepository.Insert(model, true);

            #region 添加操作日志

            // The audit entry starts as a copy of the operator information. This method has no
            // try/catch, so an exception here or in either repository call reaches the caller.
            var log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            log.CategoryNum = (int)MyEnum.OperationLogEnum.InsertChangeAssetsLog;
            log.Category = MyEnum.OperationLogEnum.InsertChangeAssetsLog;
            // The role name is fixed for insert entries; the update method leaves whatever
            // ConvertToEntity produced.
            log.RoleName = "无";
            if (result > 0)
            {
                log.Description = "插入InsertChangeAssetsLog成功";
                // The audit log is written in both branches, so failed attempts are recorded as
                // well as successful ones.
                OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
            {
                log.Description = "插入InsertChangeAssetsLog失败";
                OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
            }
            #endregion
        }

        /// <summary>
        /// 更新 会员余额流水日志
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual OperationResult UpdateChangeAssetsLog(ChangeAssetsLog model, OperationInfo operation)
        {
            // This follows the same pattern as the insert: a positive count means success, and the
            // audit entry is written either way.
            var result = ChangeAssetsLogRepository.Update(model, true);

            #region 添加操作日志

            var log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            log.CategoryNum = (int)MyEnum.OperationLogEnum.UpdateChangeAssetsLog;
            log.Category = MyEnum.OperationLogEnum.UpdateChangeAssetsLog;
            if (result > 0)
            {
                log.Description = "更新UpdateChangeAssetsLog成功";
                OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
            {
                log.Description = "更新UpdateChangeAssetsLog失败";
                OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
            }
            #endregion
        }

        /// <summary>
        /// 更新 会员余额流水日志
        /// </summary>
        /// <param name="id"></param>
        /// <param name="propertys"></param>
        /// <returns></returns>
        public virtual OperationResult UpdateChangeAssetsLog(Guid id, System.Collections.Generic.List<UpdateProperty> propertys, OperationInfo operation)
        {
            try
            {
                // Single throws when zero or several records share the id; that exception is
                // caught below and becomes the error result.
                var model = this.ChangeAssetsLogs.Single(s => s.Id == id);
                if (model != null)
                {
                    // The listed property values are applied to the loaded record before saving.
                    model = model.SetValue(propertys);
                    // Delegating reuses the save and audit logic of the model-based overload.
                    return this.UpdateChangeAssetsLog(model, operation);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateChangeAssetsLog:" + ex.ToString());
            }
            // This is reached after any exception or a null model, and in those cases no audit
            // entry is written.
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }
    }
}
