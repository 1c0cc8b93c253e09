/*
 * Wraps one repository per settings entity (BasicSettings, SysSetting, SetWebInfo, StandardNav,
 * StandardAgrement, StandardPrompt, StandardOnlineCustomer, StandardPay) and turns each repository
 * call into an OperationResult. The repositories arrive as MEF imports on a derived concrete
 * class. The public IQueryable properties expose each repository's Entities, so the list methods
 * can chain a filter, a descending date order and paging before the query runs. Write methods
 * treat a positive count from the repository as Success and anything else as Error. Most methods
 * catch exceptions, log them through Logger.Debug and fall through to an Error or QueryNull
 * result. Only the BasicSettings insert and update paths also write an OperationLog entry, built
 * from the caller's OperationInfo.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Data.IServices.Admin;
using MeltaRo.P2P.Data.IServices.Settings;
using MeltaRo.P2P.Data.Model.Admins;
using MeltaRo.P2P.Data.Model.Settings;
using MeltaRo.P2P.Data.IServices.Messages;
using MeltaRo.P2P.Common.MyEnum;
using System.Collections;
using Webdiyer.WebControls.Mvc;
using System.ComponentModel.Composition;

namespace MeltaRo.P2P.Core.Services
{
    /// <summary>
    /// Abstract, so only a derived class can be instantiated; MEF fills the [Import] properties
    /// below when that instance is composed, and until then every repository property is null and
    /// every method here would fail on first use.
    /// </summary>
    public abstract class SettingCoreService : CoreServiceBase, ISettingCoreService
    {
        #region 网站设置

        /// <summary>
        /// Each [Import] property is set by MEF property injection rather than by a constructor,
        /// which is why they all have protected setters; the matching export must be present in the
        /// composition container or composition fails.
        /// </summary>
        [Import]
        protected IBasicSettingsRepository BasicSettingsRepository { get; set; }

        [Import]
        protected ISetWebInfoRepository SetWebInfoRepository { get; set; }

        /// <summary>
        /// Used only by InsertBasicSettings and UpdateBasicSettings(model) to record one log row
        /// per call; the other write methods here leave no log entry.
        /// </summary>
        [Import]
        protected IOperationLogRepository OperationLogRepository { get; set; }

        [Import]
        protected IStandardNavRepository StandardNavRepository { get; set; }

        [Import]
        protected IStandardAgrementRepository StandardAgrementRepository { get; set; }

        [Import]
        protected IStandardPromptRepository StandardPromptRepository { get; set; }

        [Import]
        protected IStandardOnlineCustomerRepository StandardOnlineCustomerRepository { get; set; }

        [Import]
        protected IStandardPayRepository StandardPayRepository { get; set; }
        /// <summary>
        /// This and the following properties return the repository's Entities as IQueryable, so any
        /// Where, OrderBy or paging a caller adds stays deferred until the query is enumerated by
        /// ToList, Single or ToPagedList.
        /// </summary>
        public IQueryable<BasicSettings> BasicSettingses
        {
            get { return BasicSettingsRepository.Entities; }
        }
        public IQueryable<SetWebInfo> SetWebInfo
        {
            get { return SetWebInfoRepository.Entities; }
        }

        public IQueryable<StandardNav> StandardNav
        {
            get { return StandardNavRepository.Entities; }
        }

        public IQueryable<StandardAgrement> StandardAgrement
        {
            get { return StandardAgrementRepository.Entities; }
        }



        public IQueryable<StandardPrompt> StandardPrompt
        {
            get { return StandardPromptRepository.Entities; }
        }

        public IQueryable<StandardOnlineCustomer> StandardOnlineCustomer
        {
            get { return StandardOnlineCustomerRepository.Entities; }
        }

        public IQueryable<StandardPay> StandardPay
        {
            get { return StandardPayRepository.Entities; }
        }

        /// <summary>
        /// 获取实体项（编号）
        /// </summary>
        public virtual OperationResult GetSettingById(int key)
        {
            try
            {
                // The requested key is tried first; only when it yields null does the method fall
                // back to another row instead of reporting not found.
                var result = BasicSettingsRepository.GetByKey(key);
                if (result == null)
                {
                    // The fallback sorts by Id descending and materializes the whole set, then
                    // takes the first element, i.e. the row with the highest Id; e.g. key 5
                    // missing with rows 1 and 3 present returns row 3.
                    var setting = BasicSettingses.OrderByDescending(s => s.Id).ToList();
                    if (setting.Count > 0)
                    {
                        result = setting[0];
                    }
                }
                // Reached with null only when the key was missing and the table is empty, which
                // leads to the QueryNull result below.
                if (result != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed, so a database failure and an empty table both give
                // the caller the same QueryNull result.
                Logger.Debug("GetSettingById:" + ex.ToString());
            }

            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }

        ///<summary>
        /// 插入实体数据
        /// </summary>
        public virtual OperationResult InsertBasicSettings(BasicSettings model, OperationInfo operation)
        {
            // The insert runs before the log is built and outside any try, so an exception here
            // reaches the caller and no log row is written.
            var count = BasicSettingsRepository.Insert(model);
            // Fields copied from OperationInfo by ConvertToEntity are then overwritten by the
            // fixed RealName, OperationUser and RoleName values set below, whatever the caller
            // passed.
            OperationLog log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            // Fixed category values for this insert path; UpdateBasicSettings sets its own pair,
            // so log readers can tell the two operations apart.
            log.CategoryNum = 121;
            log.Category = OperationLogEnum.网站配置;
            log.RealName = "admin";
            log.OperationUser = 1;
            // UserName is taken from the settings model's Name, not from the operation info.
            log.UserName = model.Name;
            log.RoleName = "无角色";

            // A log row is written on both branches, so every call that gets this far records
            // exactly one entry, with only the description differing between success and failure.
            if (count > 0)
            {
                log.Description = "插入网站配置InsertBasicSettings成功";
                OperationLogRepository.Insert(log);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
            {
                log.Description = "插入网站配置InsertBasicSettings失败";
                OperationLogRepository.Insert(log);
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
            }
        }


        ///<summary>
        /// 更新实体
        /// </summary>
        public virtual OperationResult UpdateBasicSettings(BasicSettings model, OperationInfo operation)
        {
            // Follows the same sequence as InsertBasicSettings: write first with no try, then
            // build a log from OperationInfo with fixed fields and insert it on either outcome.
            var count = BasicSettingsRepository.Update(model);
            OperationLog log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;

            // Category values differ from the insert path's.
            log.CategoryNum = 120;
            log.Category = OperationLogEnum.更新网站配置;
            log.RealName = "admin";
            log.OperationUser = 1;
            log.UserName = model.Name;
            log.RoleName = "无角色";
            if (count > 0)
            {
                log.Description = "插入网站配置InsertBasicSettings成功";
                OperationLogRepository.Insert(log);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
            {
                log.Description = "插入网站配置InsertBasicSettings失败";
                OperationLogRepository.Insert(log);
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
            }
        }

        ///<summary>
        /// 更新实体部分属性
        /// </summary>
        public virtual OperationResult UpdateBasicSettings(int id, List<UpdateProperty> propertys, OperationInfo operation)
        {
            try
            {
                // Single throws when no row or more than one row has this Id; the catch below
                // turns that into a plain Error result without any log row being written.
                var model = BasicSettingses.Single(s => s.Id == id);
                if (model != null)
                {
                    // SetValue applies the property list to the loaded entity; its return value
                    // goes to the model overload, which performs the update and writes the
                    // OperationLog entry.
                    var settings = model.SetValue(propertys);
                    return UpdateBasicSettings(settings, operation);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the lookup, SetValue or the delegated update are logged here and
                // end in the generic Error result.
                Logger.Debug("UpdateBasicSettings:" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }
        #endregion

        #region 系统设置（留言相关）

        [Import]
        protected ISysSettingRepository SysSettingRepository { get; set; }

        public IQueryable<SysSetting> SysSetting
        {
            get { return SysSettingRepository.Entities; }
        }

        public OperationResult GetSysSettingList(Expression<Func<SysSetting, bool>> where, int pageIndex, int pageSize)
        {
            try
            {
                // The caller's predicate is applied first, then rows are ordered newest AddDate
                // first and cut to one page, all in a single deferred query that ToPagedList
                // executes.
                var model = SysSettingRepository.Entities.Where(where).OrderByDescending(M => M.AddDate).ToPagedList(pageIndex, pageSize);
                // Success carries an empty message and the paged list as data.
                return new OperationResult(OperationResultType.Success, "", model);
            }
            catch (Exception ex)
            {
                Logger.Debug("获取实体集合[GetSysSettingList]:" + ex.ToString());
                // On failure this returns null rather than an OperationResult, so callers must
                // check for null as well as for the result type.
                return null;
            }
        }

        public virtual OperationResult UpdateSysSetting(int id, List<UpdateProperty> propertys, bool isSave = true)
        {
            try
            {
                // Single throws on zero or duplicate matches, which the catch below turns into the
                // generic Error result.
                var model = SysSettingRepository.Entities.Single(s => s.Id == id);
                if (model != null)
                {
                    var Setting = model.SetValue(propertys);
                    // The entity loaded above is what gets updated, with isSave forwarded to the
                    // repository unchanged; a positive count is Success.
                    var count = SysSettingRepository.Update(model, isSave: isSave);
                    if (count > 0) { return new OperationResult(OperationResultType.Success, "更新成功"); }
                    else { return new OperationResult(OperationResultType.Error, "更新失败"); }
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateSysSetting :" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }


        /// <summary>
        /// 更新系统设置
        /// </summary>
        public virtual OperationResult UpdateSysSetting(SysSetting model, bool isSave = true)
        {
            try
            {
                // isSave is passed positionally here and by name in the other overload; both
                // forward it to the repository as given.
                int count = SysSettingRepository.Update(model, isSave);
                if (count > 0) { return new OperationResult(OperationResultType.Success, "更新成功"); }
                else { return new OperationResult(OperationResultType.Error, "更新失败"); }
            }
            catch (Exception ex)
            {
                // Exceptions are logged under the same label as the id-based overload, so log
                // lines do not show which overload failed.
                Logger.Debug("UpdateSysSetting :" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }


        public virtual OperationResult AddSysSetting(SysSetting model, bool isSave = true)
        {
            // No try block: repository exceptions reach the caller, and only a count of zero or
            // less maps to Error.
            int count = SysSettingRepository.Insert(model, isSave: isSave);
            if (count > 0) { return new OperationResult(OperationResultType.Success, "操作成功"); }
            else { return new OperationResult(OperationResultType.Error, "操作失败"); }
        }

        public virtual OperationResult DelSysSetting(int id, bool isSave = true)
        {
            // No try block; a delete the repository reports with a count of zero or less becomes
            // Error.
            int count = SysSettingRepository.Delete(id, isSave: isSave);
            if (count > 0) { return new OperationResult(OperationResultType.Success, "操作成功"); }
            else { return new OperationResult(OperationResultType.Error, "操作失败"); }
        }
        public virtual OperationResult DelSysSetting(IEnumerable<int> ids, bool isSave = true)
        {
            // Any positive count is Success, whatever the number of ids passed in.
            int count = SysSettingRepository.Delete(ids, isSave: isSave);
            if (count > 0) { return new OperationResult(OperationResultType.Success, "操作成功"); }
            else { return new OperationResult(OperationResultType.Error, "操作失败"); }
        }

        public virtual OperationResult GetSysSettingById(int id)
        {
            // No try block; a missing row gives Error with null data rather than the QueryNull
            // used by GetSettingById.
            var m = SysSettingRepository.GetByKey(id);
            if (m != null)
            {
                return new OperationResult(OperationResultType.Success, "操作成功", m);
            }
            else
            {

                return new OperationResult(OperationResultType.Error, "操作失败", null);
            }
        }

        /// <summary>
        /// SetWeb的操作
        /// </summary>
        public virtual OperationResult InsertSetWebInfo(SetWebInfo model, OperationInfo operation)
        {
            // No try block and no log entry; only the repository's count decides the result.
            int count = SetWebInfoRepository.Insert(model);
            if (count > 0)
            {
                return new OperationResult(OperationResultType.Success, "操作成功");
            }
            else { return new OperationResult(OperationResultType.Error, "操作失败"); }
        }

        public virtual OperationResult UpdateSetWebInfo(SetWebInfo model)
        {
            try
            {
                // Exceptions are caught and logged, then the method falls through to the generic
                // Error result below.
                int result = SetWebInfoRepository.Update(model);
                if (result > 0)
                {
                    return new OperationResult(OperationResultType.Success, "更新成功");
                }
                else
                {
                    return new OperationResult(OperationResultType.Error, "更新失败");
                }

            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateSetWebInfo :" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 根据条件获得SetWeb的信息
        /// </summary>
        public virtual OperationResult GetSetWebInfoList(int pageIndex, int pagesize)
        {
            try
            {
                List<SetWebInfo> SetWebInfo = new List<Data.Model.Settings.SetWebInfo>();
                // The empty list built above is replaced by the page, newest AddTime first;
                // ToPagedList's result is stored as a List, so the data carries only the page's
                // rows.
                SetWebInfo = this.SetWebInfo.OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
                return new OperationResult(OperationResultType.Success, "查询成功", SetWebInfo);

            }
            catch (Exception ex)
            {
                Logger.Debug("GetSetWebInfoList" + ex.ToString());
            }
            // Reached only after an exception; an empty page still returns Success above.
            return new OperationResult(OperationResultType.Error, "未查询到结果", null);
        }
        #endregion

        #region 后台主菜单管理

        public virtual OperationResult GetStandardNavList(int pageIndex, int pageSize, string name = "")
        {
            try
            {
                List<StandardNav> standardNav = new List<StandardNav>();
                // Only the exact empty string skips the filter; any other value, including
                // whitespace, narrows the rows to those whose Name contains it.
                if (name != "")
                {
                    // Contains matches the value anywhere inside Name, and the matching rows are
                    // then ordered newest AddTime first before paging.
                    standardNav = StandardNav.Where(m => m.Name.Contains(name)).OrderByDescending(m => m.AddTime).ToPagedList(pageIndex, pageSize);

                }
                else
                {
                    standardNav = StandardNav.OrderByDescending(m => m.AddTime).ToPagedList(pageIndex, pageSize);
                }
                return new OperationResult(OperationResultType.Success, "查询成功", standardNav);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetStandardNavList" + ex.ToString());
            }
            // Reached only after an exception; no matches still give Success with an empty page.
            return new OperationResult(OperationResultType.Error, "未查询到结果", null);
        }
        /// <summary>
        /// 插入菜单栏
        /// </summary>
        public virtual OperationResult StandardNavInsert(StandardNav model)
        {
            try
            {
                // A count of zero or less and a thrown exception both end in the same "添加失败"
                // result, so callers cannot tell them apart.
                var count = StandardNavRepository.Insert(model);
                if (count > 0)
                {
                    return new OperationResult(OperationResultType.Success, "添加成功");
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("StandardNavInsert" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "添加失败");
        }
        /// <summary>
        /// 修改菜单栏
        /// </summary>
        public virtual OperationResult StandardNavUpdate(StandardNav model)
        {
            try
            {
                // As with insert, a count of zero or less and an exception both return the same
                // failure result.
                var count = StandardNavRepository.Update(model);
                if (count > 0)
                {
                    return new OperationResult(OperationResultType.Success, "修改成功");
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("StandardNavInsert" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "修改失败");
        }
        /// <summary>
        /// 根基Id查询菜单栏
        /// </summary>
        public virtual OperationResult GetStandardNavById(int id)
        {

            try
            {
                // A missing id and an exception both lead to the same "查询失败" result with no data.
                var result = StandardNavRepository.GetByKey(id);
                if (result != null)
                {
                    return new OperationResult(OperationResultType.Success, "查询成功", result);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("StandardNavInsert" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "查询失败");
        }

        #endregion

        #region 协议名称管理
        /// <summary>
        /// 获取全部协议名称
        /// </summary>
        public virtual OperationResult GetStandardAgrementList(int pageIndex = 1, int pageSize = 15, string name = "")
        {
            try
            {
                List<StandardAgrement> standardAgrement = new List<StandardAgrement>();
                // Uses IsNullOrEmpty, so a null name also means no filter here, unlike the other
                // list methods, which compare only with "".
                if (!string.IsNullOrEmpty(name))
                {
                    // With the defaults, page 1 holds the 15 newest matches by AddTime; pageIndex
                    // 2 would hold the next 15.
                    standardAgrement = StandardAgrement.Where(m => m.Name.Contains(name)).OrderByDescending(m => m.AddTime).ToPagedList(pageIndex, pageSize);

                }
                else
                {
                    standardAgrement = StandardAgrement.OrderByDescending(m => m.AddTime).ToPagedList(pageIndex, pageSize);
                }
                return new OperationResult(OperationResultType.Success, "查询成功", standardAgrement);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetStandardAgrementList" + ex.ToString());
            }
            // The failure result has no data attached, unlike the "未查询到结果" failures of the other
            // list methods, which pass null explicitly.
            return new OperationResult(OperationResultType.Error, "查询失败");
        }

        /// <summary>
        /// 根据Id获取协议信息
        /// </summary>
        public virtual OperationResult GetStandardAgrementById(int id)
        {
            try
            {
                // A missing id and an exception give the same failure result.
                var result = StandardAgrementRepository.GetByKey(id);
                if (result != null)
                {
                    return new OperationResult(OperationResultType.Success, "查询成功", result);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetStandardAgrementById" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "查询失败");
        }

        /// <summary>
        /// 协议名称添加
        /// </summary>
        public virtual OperationResult StandardAgrementInsert(StandardAgrement model)
        {
            try
            {
                // A count of zero or less and an exception share the "添加失败" result.
                var count = StandardAgrementRepository.Insert(model);
                if (count > 0)
                {
                    return new OperationResult(OperationResultType.Success, "添加成功");
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("StandardAgrementInsert" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "添加失败");

        }

        /// <summary>
        /// 协议名称修改
        /// </summary>
        public virtual OperationResult StandardAgrementUpdate(StandardAgrement model)
        {
            try
            {
                // A count of zero or less and an exception share the "修改失败" result.
                var count = StandardAgrementRepository.Update(model);
                if (count > 0)
                {
                    return new OperationResult(OperationResultType.Success, "修改成功");
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("StandardAgrementUpdate" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "修改失败");

        }
        #endregion

        #region 合规文件提示
        /// <summary>
        /// 查询所有合规文件提示
        /// </summary>
        public virtual OperationResult GetStandardPromptList(int pageIndex, int pageSize, string name = "")
        {
            try
            {
                List<StandardPrompt> standardPrompt = new List<StandardPrompt>();
                // The empty string is the only value that skips filtering.
                if (name != "")
                {
                    // The search text is matched against PromptType, not against a name field.
                    standardPrompt = StandardPrompt.Where(m => m.PromptType.Contains(name)).OrderByDescending(m => m.AddTime).ToPagedList(pageIndex, pageSize);

                }
                else
                {
                    standardPrompt = StandardPrompt.OrderByDescending(m => m.AddTime).ToPagedList(pageIndex, pageSize);
                }
                return new OperationResult(OperationResultType.Success, "查询成功", standardPrompt);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetStandardPromptList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "未查询到结果", null);
        }
        /// <summary>
        ///  添加合规文件提示
        /// </summary>
        public virtual OperationResult StandardPromptInsert(StandardPrompt model)
        {
            try
            {
                // A count of zero or less and an exception share the failure result.
                var count = StandardPromptRepository.Insert(model);
                if (count > 0)
                {
                    return new OperationResult(OperationResultType.Success, "添加成功");
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("StandardPromptInsert" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "添加失败");
        }
        /// <summary>
        /// 修改合规文件提示
        /// </summary>
        public virtual OperationResult StandardPromptUpdate(StandardPrompt model)
        {
            try
            {
                // A count of zero or less and an exception share the failure result.
                var count = StandardPromptRepository.Update(model);
                if (count > 0)
                {
                    return new OperationResult(OperationResultType.Success, "修改成功");
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("StandardPromptUpdate" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "修改失败");
        }

        /// <summary>
        /// 根据Id查询
        /// </summary>
        public virtual OperationResult GetStandardPromptById(int id)
        {

            try
            {
                // A missing id and an exception both give "查询失败".
                var result = StandardPromptRepository.GetByKey(id);
                if (result != null)
                {
                    return new OperationResult(OperationResultType.Success, "查询成功", result);
                }

            }
            catch (Exception ex)
            {
                Logger.Debug("GetStandardPromptById" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "查询失败");
        }

        /// <summary>
        /// 删除合规文件
        /// </summary>
        public virtual OperationResult StandardPromptDelete(int id)
        {
            try
            {
                // Deletes by key; a count of zero, such as an id with no row, gives "删除失败", the
                // same as an exception.
                var count = StandardPromptRepository.Delete(id);
                if (count > 0)
                {
                    return new OperationResult(OperationResultType.Success, "删除成功");

                }
            }
            catch (Exception ex)
            {
                Logger.Debug("StandardPromptDelete" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "删除失败");
        }
        #endregion

        #region 在线客服设置
        /// <summary>
        /// 查询所有在线客服
        /// </summary>
        public virtual OperationResult GetStandardOnlineCustomerList(int pageIndex, int pageSize, string name = "")
        {
            try
            {
                List<StandardOnlineCustomer> standardOnlineCustomer = new List<StandardOnlineCustomer>();
                // The empty string is the only value that skips filtering.
                if (name != "")
                {
                    // The search text is matched as a substring of OnlineName, then rows are
                    // ordered newest AddTime first and paged.
                    standardOnlineCustomer = StandardOnlineCustomer.Where(m => m.OnlineName.Contains(name)).OrderByDescending(m => m.AddTime).ToPagedList(pageIndex, pageSize);

                }
                else
                {
                    standardOnlineCustomer = StandardOnlineCustomer.OrderByDescending(m => m.AddTime).ToPagedList(pageIndex, pageSize);
                }
                return new OperationResult(OperationResultType.Success, "查询成功", standardOnlineCustomer);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetStandardOnlineCustomerList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "未查询到结果", null);
        }
        /// <summary>
        /// 插入在线客服
        /// </summary>
        public virtual OperationResult StandardOnlineCustomerInsert(StandardOnlineCustomer model)
        {
            try
            {
                // A count of zero or less and an exception share the failure result.
                var count = StandardOnlineCustomerRepository.Insert(model);
                if (count > 0)
                {
                    return new OperationResult(OperationResultType.Success, "添加成功");
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("StandardOnlineCustomerInsert" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "添加失败");
        }
        /// <summary>
        /// 修改在线客服
        /// </summary>
        public virtual OperationResult StandardOnlineCustomerUpdate(StandardOnlineCustomer model)
        {
            try
            {
                // A count of zero or less and an exception share the failure result.
                var count = StandardOnlineCustomerRepository.Update(model);
                if (count > 0)
                {
                    return new OperationResult(OperationResultType.Success, "修改成功");
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("StandardOnlineCustomerUpdate" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "修改失败");
        }

        /// <summary>
        /// 根居Id查询
        /// </summary>
        public virtual OperationResult GetStandardOnlineCustomerById(int id)
        {

            try
            {
                // A missing id and an exception both give "查询失败".
                var result = StandardOnlineCustomerRepository.GetByKey(id);
                if (result != null)
                {
                    return new OperationResult(OperationResultType.Success, "查询成功", result);
                }

            }
            catch (Exception ex)
            {
                Logger.Debug("GetStandardOnlineCustomerById" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "查询失败");
        }

        /// <summary>
        /// 删除在线客服
        /// </summary>
        public virtual OperationResult OnlineCustomerDelete(int id)
        {
            try
            {
                // A count of zero or less and an exception both give "删除失败".
                var count = StandardOnlineCustomerRepository.Delete(id);
                if (count > 0)
                {
                    return new OperationResult(OperationResultType.Success, "删除成功");

                }
            }
            catch (Exception ex)
            {
                Logger.Debug("OnlineCustomerDelete" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "删除失败");
        }
        #endregion

        #region 支付方式设置
        public virtual OperationResult GetStandardPayList(int pageIndex, int pageSize, string name = "")
        {
            try
            {
                List<StandardPay> standardPay = new List<StandardPay>();
                // The empty string is the only value that skips filtering.
                if (name != "")
                {
                    // The search text is matched as a substring of PayName, then rows are ordered
                    // newest AddTime first and paged.
                    standardPay = StandardPay.Where(m => m.PayName.Contains(name)).OrderByDescending(m => m.AddTime).ToPagedList(pageIndex, pageSize);

                }
                else
                {
                    standardPay = StandardPay.OrderByDescending(m => m.AddTime).ToPagedList(pageIndex, pageSize);
                }
                return new OperationResult(OperationResultType.Success, "查询成功", standardPay);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetStandardPayList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "未查询到结果", null);
        }
        /// <summary>
        /// 插入支付方式
        /// </summary>
        public virtual OperationResult StandardPayInsert(StandardPay model)
        {
            try
            {
                // A count of zero or less and an exception share the failure result.
                var count = StandardPayRepository.Insert(model);
                if (count > 0)
                {
                    return new OperationResult(OperationResultType.Success, "添加成功");
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("StandardPayInsert" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "添加失败");
        }
        /// <summary>
        /// 修改支付方式
        /// </summary>
        public virtual OperationResult StandardPayUpdate(StandardPay model)
        {
            try
            {
                // A count of zero or less and an exception share the failure result.
                var count = StandardPayRepository.Update(model);
                if (count > 0)
                {
                    return new OperationResult(OperationResultType.Success, "修改成功");
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("StandardPayUpdate" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "修改失败");
        }

        /// <summary>
        /// 根居Id查询
        /// </summary>
        public virtual OperationResult GetStandardPayById(int id)
        {

            try
            {
                // A missing id and an exception both give "查询失败".
                var result = StandardPayRepository.GetByKey(id);
                if (result != null)
                {
                    return new OperationResult(OperationResultType.Success, "查询成功", result);
                }

            }
            catch (Exception ex)
            {
                Logger.Debug("GetStandardPayById" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "查询失败");
        }

        /// <summary>
        /// 删除支付方式
        /// </summary>
        public virtual OperationResult StandardPayDelete(int id)
        {
            try
            {
                // A count of zero or less and an exception both give "删除失败".
                var count = StandardPayRepository.Delete(id);
                if (count > 0)
                {
                    return new OperationResult(OperationResultType.Success, "删除成功");

                }
            }
            catch (Exception ex)
            {
                Logger.Debug("StandardPayDelete" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "删除失败");
        }

        #endregion
    }
}
