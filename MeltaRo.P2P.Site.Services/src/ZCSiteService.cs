/*
 * A site-level service layered over ZCCoreService for managing projects and related records. Most
 * public methods pass their arguments to the base method of the same or a similar name and return
 * its OperationResult unchanged. The methods that add logic follow a few shapes. Upsert methods
 * update when Id > 0 and insert otherwise. Status methods load a ZCProjects through
 * GetZCProjectsById, change one or two status fields and write it back with UpdateZCProjects. Save
 * methods copy a view model into a new entity before upserting. ValUserRolePower walks from user
 * to roles to role-powers to powers to test a URL. The class declares no fields, so each call
 * stands alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel.Composition;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Core.Services;
using MeltaRo.P2P.Site.IServices;
using Admins = MeltaRo.P2P.Data.Model.Admins;
using Zc = MeltaRo.P2P.Data.Model.Zc;
using UsersManagement = MeltaRo.P2P.Data.Model.UsersManagement;
using System.Web;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Site.Models;
using MeltaRo.P2P.Site.Models.ZC;
using System.Web.Security;


namespace MeltaRo.P2P.Site.Services
{
    /// <summary>
    /// Exported through MEF under the IZCSiteService contract, so consumers obtain it by that
    /// interface. The class itself has default (internal) access and inherits all of its data
    /// operations from ZCCoreService.
    /// </summary>
    [Export(typeof(IZCSiteService))]
    class ZCSiteService : ZCCoreService, IZCSiteService
    {
        #region 新增
        /// <summary>
        /// Single save path for a project. An Id above 0 means an existing record, which is
        /// updated. An Id of 0 or any negative Id is treated as new and inserted. The caller's
        /// model object is handed to the base as is.
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult ProjectAct(Data.Model.Zc.ZCProjects model)
        {
            try
            {
                // The argument check sits inside the try block. Any exception it raises is logged
                // and turned into the generic WriteError result below instead of reaching the
                // caller.
                PublicHelper.CheckArgument(model, "model");
                // Audit identity used by the write calls in this class: user 1 at the loopback
                // address, named 平台系统 (platform system), with role name --. The same initializer
                // is repeated in each method, so changing the identity means editing every copy.
                OperationInfo currentOperator = new OperationInfo { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统", RoleName = "--" };
                if (model.Id > 0)
                {
                    return base.UpdateZCProjects(model, currentOperator);
                }
                else
                {
                    return base.InsertZCProjects(model, currentOperator);
                }
               
            }
            catch (Exception ex)
            {
                // The full exception text is written at Debug level. The caller only gets the
                // generic failure below, so this log entry is the only record of the cause.
                Logger.Debug("ProjectAct:" + ex.ToString());
            }
            // Reached only after an exception has been caught, because both branches above return
            // directly.
            return new MeltaRo.P2P.Common.OperationResult(OperationResultType.WriteError, OperationResultType.WriteError.ToDescription(), "操作失败");
        }
        #endregion

        #region 改状态
        /// <summary>
        /// Sets ProjectStatus on one project. A key of 0 is refused at once with a WriteError whose
        /// message reads 删除失败 (delete failed); the other guards in this class use the same text.
        /// Negative keys are not refused and go on to the lookup.
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult ProjectStateMan(int key, int state)
        {
            if (key == 0)
            { return new OperationResult(OperationResultType.WriteError, OperationResultType.WriteError.ToDescription(), "删除失败"); }

            OperationInfo currentOperator = new OperationInfo { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统", RoleName = "--" };
            // The project is loaded first so the update carries all of its current field values,
            // with only ProjectStatus changed.
            OperationResult result = base.GetZCProjectsById(key);
            // When the lookup returns no entity, the lookup's own result is returned and no update
            // is attempted. The caller then sees whatever not-found or error result
            // GetZCProjectsById produced.
            if (result.AppendData != null)
            {
                var pro = result.AppendData as Data.Model.Zc.ZCProjects;
                pro.ProjectStatus = state;
                // result is reassigned here, so a found project yields the update's outcome, not
                // the lookup's.
                result = base.UpdateZCProjects(pro, currentOperator);
            }
            return result;
        }

        /// <summary>
        /// Batch form of the status change. An empty list is refused up front, and a null list
        /// throws when Count is read. Each key gets its own Get and Update call, so updates that
        /// succeed before a later key fails stay in place.
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult ProjectStateMan(List<int> keys, int state)
        {
            if (keys.Count == 0)
            { return new OperationResult(OperationResultType.WriteError, OperationResultType.WriteError.ToDescription(), "删除失败"); }
            OperationInfo currentOperator = new OperationInfo { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统", RoleName = "--" };
            // This WriteError is only a starting value. The guard above ensures at least one
            // iteration, and that iteration replaces it.
            OperationResult result = new OperationResult(OperationResultType.WriteError, OperationResultType.WriteError.ToDescription());
            foreach (int key in keys)
            {
                // result is replaced on every pass, so the method returns the outcome for the last
                // key only. Example: with keys [5, 9], where 5 updates and 9 is missing, the
                // caller gets the not-found result for 9. With keys [9, 5], the caller gets 5's
                // update result and the miss on 9 goes unreported.
                result = base.GetZCProjectsById(key);
                if (result.AppendData != null)
                {
                    var pro = result.AppendData as Data.Model.Zc.ZCProjects;
                    // Each loaded entity is changed and saved before the next key is read, so one
                    // key's write never depends on another key's.
                    pro.ProjectStatus = state;
                    result = base.UpdateZCProjects(pro, currentOperator);
                }
            }
            return result;
        }
        #endregion

        #region 预热改状态
        /// <summary>
        /// Writes state into ProjectCheckStatus and, in the same update, resets ProjectStatus to 0.
        /// The key guard and the load-then-update flow match ProjectStateMan.
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult SetPreHotProjectState(int key, int state)
        {
            if (key == 0)
            { return new OperationResult(OperationResultType.WriteError, OperationResultType.WriteError.ToDescription(), "删除失败"); }

            OperationInfo currentOperator = new OperationInfo { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统", RoleName = "--" };
            OperationResult result = base.GetZCProjectsById(key);
            if (result.AppendData != null)
            {
                var pro = result.AppendData as Data.Model.Zc.ZCProjects;
                pro.ProjectCheckStatus = state;
                // Both fields change on the one loaded entity, so a single UpdateZCProjects call
                // saves them together.
                pro.ProjectStatus = 0;
                result = base.UpdateZCProjects(pro, currentOperator);
            }
            return result;
        }

        /// <summary>
        /// Batch form of SetPreHotProjectState. The empty-list guard is the same, and as in the
        /// other loops the result comes from the last key.
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult SetPreHotProjectState(List<int> keys, int state)
        {
            if (keys.Count == 0)
            { return new OperationResult(OperationResultType.WriteError, OperationResultType.WriteError.ToDescription(), "删除失败"); }
            OperationInfo currentOperator = new OperationInfo { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统", RoleName = "--" };
            OperationResult result = new OperationResult(OperationResultType.WriteError, OperationResultType.WriteError.ToDescription());
            foreach (int key in keys)
            {
                // Each key is looked up independently. A missing project is skipped, and its
                // lookup result is returned only if it is the last key.
                result = base.GetZCProjectsById(key);
                if (result.AppendData != null)
                {
                    var pro = result.AppendData as Data.Model.Zc.ZCProjects;
                    pro.ProjectCheckStatus = state;
                    // ProjectStatus is reset to 0 for every project found, whatever state is
                    // passed in.
                    pro.ProjectStatus = 0;
                    result = base.UpdateZCProjects(pro, currentOperator);
                }
            }
            return result;
        }
        #endregion


        #region 改项目状态
        /// <summary>
        /// Changes only ProjectCheckStatus and leaves the stored ProjectStatus alone.
        /// SetPreHotProjectState, by contrast, also zeroes ProjectStatus.
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult SetProjectState(int key, int state)
        {
            if (key == 0)
            { return new OperationResult(OperationResultType.WriteError, OperationResultType.WriteError.ToDescription(), "删除失败"); }

            OperationInfo currentOperator = new OperationInfo { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统", RoleName = "--" };
            OperationResult result = base.GetZCProjectsById(key);
            if (result.AppendData != null)
            {
                var pro = result.AppendData as Data.Model.Zc.ZCProjects;
                pro.ProjectCheckStatus = state;
                result = base.UpdateZCProjects(pro, currentOperator);
            }
            return result;
        }

        /// <summary>
        /// Batch form of SetProjectState, with the same empty-list guard and the same per-key
        /// lookup and update.
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult SetProjectState(List<int> keys, int state)
        {
            if (keys.Count == 0)
            { return new OperationResult(OperationResultType.WriteError, OperationResultType.WriteError.ToDescription(), "删除失败"); }
            OperationInfo currentOperator = new OperationInfo { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统", RoleName = "--" };
            OperationResult result = new OperationResult(OperationResultType.WriteError, OperationResultType.WriteError.ToDescription());
            foreach (int key in keys)
            {
                // Keys that are not found are skipped. Only the last key's lookup or update result
                // is returned.
                result = base.GetZCProjectsById(key);
                if (result.AppendData != null)
                {
                    var pro = result.AppendData as Data.Model.Zc.ZCProjects;
                    pro.ProjectCheckStatus = state;
                    result = base.UpdateZCProjects(pro, currentOperator);
                }
            }
            return result;
        }

        #endregion

        #region 退回重新编辑
        /// <summary>
        /// Returns a project for editing by setting both ProjectCheckStatus and ProjectStatus to 0
        /// in one update. It takes no state argument, so the reset target is fixed.
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult BackCheckProject(int key)
        {
            if (key == 0)
            { return new OperationResult(OperationResultType.WriteError, OperationResultType.WriteError.ToDescription(), "删除失败"); }

            OperationInfo currentOperator = new OperationInfo { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统", RoleName = "--" };
            // The same load-then-update flow as the other status methods. When the project is not
            // found, the lookup result is passed back untouched.
            OperationResult result = base.GetZCProjectsById(key);
            if (result.AppendData != null)
            {
                var pro = result.AppendData as Data.Model.Zc.ZCProjects;
                pro.ProjectCheckStatus = 0;
                pro.ProjectStatus = 0;
                result = base.UpdateZCProjects(pro, currentOperator);
            }
            return result;
        }

        /// <summary>
        /// Batch form of BackCheckProject. Every project found gets the same two-field reset, and
        /// the last key decides the returned result.
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult BackCheckProject(List<int> keys)
        {
            if (keys.Count == 0)
            { return new OperationResult(OperationResultType.WriteError, OperationResultType.WriteError.ToDescription(), "删除失败"); }
            OperationInfo currentOperator = new OperationInfo { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统", RoleName = "--" };
            OperationResult result = new OperationResult(OperationResultType.WriteError, OperationResultType.WriteError.ToDescription());
            foreach (int key in keys)
            {
                result = base.GetZCProjectsById(key);
                if (result.AppendData != null)
                {
                    var pro = result.AppendData as Data.Model.Zc.ZCProjects;
                    pro.ProjectCheckStatus = 0;
                    pro.ProjectStatus = 0;
                    result = base.UpdateZCProjects(pro, currentOperator);
                }
            }
            return result;
        }
        #endregion

        #region 删除
        /// <summary>
        /// Deletes one project by key through DeleteZCProjects. No operator is passed in this
        /// overload, unlike the batch form below.
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult DeleteProject(int key)
        {
            if (key == 0)
            { return new OperationResult(OperationResultType.WriteError, OperationResultType.WriteError.ToDescription(), "删除失败"); }

            OperationResult result = base.DeleteZCProjects(key);
            return result;
        }

        public MeltaRo.P2P.Common.OperationResult DeleteProject(List<int> keys)
        {
            // An empty list is refused before anything reaches the base. A null list throws when
            // Count is read.
            if (keys.Count == 0)
            { return new OperationResult(OperationResultType.WriteError, OperationResultType.WriteError.ToDescription(), "删除失败"); }
            OperationInfo currentOperator = new OperationInfo { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统", RoleName = "--" };
            // The whole list goes to the base in one call, together with the fixed operator.
            // Per-key handling and the shape of the result are decided there.
            OperationResult result =  base.DeleteZCProjects(keys, currentOperator);
            return result;
        }
        #endregion

        #region 查单项
        /// <summary>
        /// Returns the base lookup untouched. When the project is found, the entity is in
        /// AppendData, the same field the status methods above read.
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult GetProjectItemById(int id)
        {
            OperationResult result = base.GetZCProjectsById(id);
            return result;
        }

        #endregion

        #region 查列表
        /// <summary>
        /// Paged project query. pageIndex, pageSize and the name filter are passed on with no range
        /// or null checks in this method.
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult GetProjectList(int pageIndex, int pageSize, string name)
        {
            OperationResult result = base.GetZCProjectsList(pageIndex, pageSize, name);
            return result;
        }

        /// <summary>
        /// Declared virtual, unlike most members here, so a subclass can replace the unpaged
        /// listing.
        /// </summary>
        public virtual MeltaRo.P2P.Common.OperationResult GetProjectList()
        {
            OperationResult result = base.GetZCProjectsList();
            return result;
        }

        /// <summary>
        /// 查询初审驳回列表
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetFirstCheckFailList(int pageIndex, int pageSize, string name)
        {
            // Like the other list methods in this region, this one holds no filter or paging
            // logic. The base query alone decides which projects count as rejected at first
            // review.
            OperationResult result = base.GetFirstCheckFailZCProjectsList(pageIndex, pageSize, name);
            return result;
        }

        /// <summary>
        /// 查询未初审项目列表
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult GetNoFirstCheckProjectList(int pageIndex, int pageSize, string name)
        {
            // Pass-through. The status condition behind this list lives entirely in
            // GetNoFirstCheckZCProjectsList.
            OperationResult result = base.GetNoFirstCheckZCProjectsList(pageIndex, pageSize, name);
            return result;
        }
        /// <summary>
        /// 复审未开启项目列表
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult GetNoTwoCheckProjectList(int pageIndex, int pageSize, string name)
        {
            OperationResult result = base.GetNoTwoCheckZCProjectsList(pageIndex, pageSize, name);
            return result;
        }

        /// <summary>
        ///满标复审列表
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult GetManbiaoCheckList(int pageIndex, int pageSize, string name)
        {
            // Pass-through. The selection rule sits in GetManbiaoCheckZCProjectsList; this method
            // only renames the call for the site interface.
            OperationResult result = base.GetManbiaoCheckZCProjectsList(pageIndex, pageSize, name);
            return result;
        }

        /// <summary>
        ///满标复审驳回列表
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult GetManbiaoCheckFailList(int pageIndex, int pageSize, string name)
        {
            OperationResult result = base.GetManbiaoCheckFailZCProjectsList(pageIndex, pageSize, name);
            return result;
        }

        /// <summary>
        /// 查询复审未通过的
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult GetNoCheckProjectList(int pageIndex, int pageSize, string name)
        {
            // Forwards the same three paging and filter arguments in the same order.
            OperationResult result = base.GetNoCheckZCProjectsList( pageIndex,  pageSize,  name);
            return result;
        }

        /// <summary>
        /// 查询复审通过的
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult GetCheckEndProjectList(int pageIndex, int pageSize, string name)
        {
            OperationResult result = base.GetCheckEndZCProjectList(pageIndex, pageSize, name);
            return result;
        }

        /// <summary>
        /// 获取进行中的项目
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult GetProjectingList(int pageIndex, int pageSize, string name)
        {
            // Pass-through to the base listing of projects in progress; no arguments are changed.
            OperationResult result = base.GetZCProjectingList(pageIndex, pageSize, name);
            return result;
        }

        /// <summary>
        /// 获取完成的项目
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult GetProjectedList(int pageIndex, int pageSize, string name)
        {
            OperationResult result = base.GetZCProjectedList(pageIndex, pageSize,name);
            return result;
        }
        /// <summary>
        /// 预热中的项目列表
        /// </summary>       
        public MeltaRo.P2P.Common.OperationResult GetPreProjectList(int pageIndex, int pageSize, string name)
        {
            // Pass-through to GetPreZCProjectList; the selection of projects is decided there.
            OperationResult result = base.GetPreZCProjectList(pageIndex, pageSize, name);
            return result;
        }
        /// <summary>
        /// 认筹失败项目列表
        /// </summary>       
        public MeltaRo.P2P.Common.OperationResult GetFailProjectList(int pageIndex, int pageSize, string name)
        {
            OperationResult result = base.GetFailZCProjectList(pageIndex, pageSize, name);
            return result;
        }

        #region 成功项目列表
        /// <summary>
        /// 获取已筹金额大于融资金额的项目列表
        /// </summary>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetSuccessProjectList(int pageIndex, int pageSize, string name)
        {
            // Pass-through. The amount comparison described in the summary is carried out entirely
            // by GetSuccessZCProjectsList.
            OperationResult result = base.GetSuccessZCProjectsList(pageIndex, pageSize, name);
            return result;
        }
        #endregion
        #endregion

        #region 行业分类

        /// <summary>
        /// The nullable id is passed on as is, so the name returned for a null id, and for an
        /// unknown one, is decided by GetZCIndustryName.
        /// </summary>
        public string GetIndustryName(int? p)
        {
            string result = base.GetZCIndustryName(p);
            return result;
        }
        #region 单项
        /// <summary>
        /// 根据ID获取行业数据ZCIndustry
        /// </summary>
        /// <param name="p">ID</param>
        /// <returns>OperationResult { AppendData = 行业数据ZCIndustry;ResultType(OperationResultType:NoChanged,QueryNull,Success)}</returns> 
        public MeltaRo.P2P.Common.OperationResult GetIndustryItemById(int p)
        {
            // Returns the base result untouched; the summary above lists the result types the
            // caller can expect.
            OperationResult result = base.GetZCIndustryById(p);
            return result;
        }
        #endregion

        #region 删除
        /// <summary>
        /// 根据ID删除行业分类
        /// </summary>
        /// <param name="key">行业分类ID</param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult DeleteIndustry(int key)
        {
            // Key 0 is refused before any lookup. Every other value goes on to the child check.
            if (key == 0)
            { return new OperationResult(OperationResultType.WriteError, OperationResultType.WriteError.ToDescription(), "删除失败"); }
            // A category that still has children is not deleted. The caller gets WriteError with
            // 存在子类别 (child categories exist). Only a category with no children reaches
            // DeleteZCIndustry.
            bool result = base.IsExistChild(key);
            if (result)
            {
                return new OperationResult(OperationResultType.WriteError, OperationResultType.WriteError.ToDescription(), "存在子类别");
            }
            else
            {
                return base.DeleteZCIndustry(key);
            }
        }

        /// <summary>
        /// The batch delete makes no IsExistChild call in this method. It hands the whole list,
        /// with the fixed operator, to the base, which decides what happens to categories that have
        /// children.
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult DeleteIndustry(List<int> keys)
        {
            if (keys.Count == 0)
            { return new OperationResult(OperationResultType.WriteError, OperationResultType.WriteError.ToDescription(), "删除失败"); }
            OperationInfo currentOperator = new OperationInfo { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统", RoleName = "--" };
            OperationResult result = base.DeleteZCIndustry(keys, currentOperator);
            return result;
        }
        #endregion

        #region 列表
        /// <summary>
        /// Overload keyed by one int. The filter it applies is set by GetZCIndustryList.
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult GetIndustryList(int p)
        {
            OperationResult result = base.GetZCIndustryList(p);
            return result;
        }

        /// <summary>
        /// 行业分类列表
        /// </summary>
        /// <param name="pageIndex">当前页码数,1 为第一页</param>
        /// <param name="pageSize">每页约定显示的记录数</param>
        /// <param name="name">模糊查询的关键字，可以为空字符串</param>
        /// <returns>OperationResult { AppendData = new PaginationModel<T> {  Items = 查询到的符合条件的ZCIndustry集,  PageSize = 显示行数,   TotalRecords= 总记录数, PageIndex = 当前页码数,},ResultType(OperationResultType:NoChanged,QueryNull,Success)}</returns>
        public MeltaRo.P2P.Common.OperationResult GetIndustryList(int pageIndex, int pageSize, string name)
        {
            // The name filter is forwarded as is; the summary notes that an empty string is
            // accepted.
            OperationResult result = base.GetZCIndustryList(pageIndex, pageSize, name);
            return result;
        }
        #endregion

        #region 新增or更新
        /// <summary>
        /// 插入or更新行业数据
        /// </summary>
        /// <param name="model">ZCIndustry模型</param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult IndustryAct(Data.Model.Zc.ZCIndustry model)
        {
            // The same upsert-with-logging shape as ProjectAct, applied to industry categories. An
            // Id above 0 updates and any other Id inserts.
            try
            {
                PublicHelper.CheckArgument(model, "model");
                OperationInfo currentOperator = new OperationInfo { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统", RoleName = "--" };
                if (model.Id > 0)
                {
                    return base.UpdateZCIndustry(model, currentOperator);
                }
                else
                {
                    return base.InsertZCIndustry(model, currentOperator);
                } 
            }
            catch (Exception ex)
            {
                // The IndustryAct prefix marks which method wrote the debug entry.
                Logger.Debug("IndustryAct:" + ex.ToString());
            }
            return new MeltaRo.P2P.Common.OperationResult(OperationResultType.WriteError, OperationResultType.WriteError.ToDescription(), "操作失败");
        }
        #endregion

        #endregion

        #region 开店方案
        #region 根据ID查询开店方案
        /// <summary>
        /// 根据ID查询开店方案
        /// </summary>
        /// <param name="p"></param>
        /// <returns>OperationResult { AppendData = Data.Model.Zc.OpenShopPlan, ResultType(OperationResultType:NoChanged,QueryNull,Success)}</returns>
        public MeltaRo.P2P.Common.OperationResult GetOpenShopPlanItemById(int p)
        {
            // Looks up by the plan's own id. Compare GetOpenShopPlanItemByPId, which looks up by
            // project id.
            OperationResult result = base.GetOpenShopPlanById(p);
            return result;
        }
        #endregion
        #region 根据项目ID查询开店方案
        /// <summary>
        /// 根据项目ID查询开店方案
        /// </summary>
        /// <param name="p"></param>
        /// <returns>OperationResult { AppendData = Data.Model.Zc.OpenShopPlan, ResultType(OperationResultType:NoChanged,QueryNull,Success)}</returns>
        public MeltaRo.P2P.Common.OperationResult GetOpenShopPlanItemByPId(int p)
        {
            // Looks up the plan through the project id. The base decides which plan is returned
            // when a project has several.
            OperationResult result = base.GetOpenShopPlanByPId(p);
            return result;
        }
        #endregion
        #region 插入开店方案
        /// <summary>
        ///  插入or更新开店方案
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult OpenShopPlanAct(Zc.OpenShopPlan m)
        {
            // An upsert with no try block and no argument check. Exceptions from the base reach
            // the caller, and a null m throws NullReferenceException when Id is read. Where the
            // other upserts pass the fixed operator, this one passes null.
            if (m.Id > 0)
            {
                OperationResult result = base.UpdateOpenShopPlan(m, null);
                Data.Model.Zc.OpenShopPlan plan = result.AppendData as Data.Model.Zc.OpenShopPlan;
                return result;
            }
            else
            {
                // New plans go through InsertOpenShopPlan. Its result, including any generated Id
                // in AppendData, is returned unchanged.
                OperationResult result = base.InsertOpenShopPlan(m, null);
                return result;
            }

        }
        #endregion


        #region 根据项目ID获取开店方案和开店情况
        /// <summary>
        /// OperationResult.AppendData.data 开店方案,OperationResult.AppendData3 开店数量。OperationResult.OtherData商户开店情况
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetOpenShopByPId(int p,int? uid)
        {
            // Calls the base overload that has the same name and parameters. The base. prefix
            // binds the call to ZCCoreService; without it the call would resolve to this method
            // and recurse endlessly.
            OperationResult result = base.GetOpenShopByPId(p,uid);
            return result;
        }
        #endregion
        #endregion

        //项目留言
        #region 列表
        public MeltaRo.P2P.Common.OperationResult GetProjectCommentList(int pageIndex, int pageSize, string name, int status)
        {
            // Another same-name forward, so base. is what keeps the call from landing on this
            // method again. The status argument is an extra filter beyond the usual paging triple.
            OperationResult result = base.GetProjectCommentList(pageIndex, pageSize, name, status);
            return result;
        }

        /// <summary>
        /// Deletes by passing the comment entity itself, not an id. The base decides how the record
        /// is matched.
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult CommentDelete(Data.Model.Zc.ProjectComment model)
        {
            return base.CommentDelete(model);
        }

        /// <summary>
        /// Sets the status of several comments, one partial update per id. Property names are
        /// passed as strings (status in lower case, and Id), so renaming entity properties will not
        /// be caught by the compiler.
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult CommentEditStatus(List<int> Keys, int status)
        {
            // This operator has no RoleName, unlike every other operator built in this class.
            OperationInfo currentOperator = new OperationInfo { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
            // Stays null when Keys is empty. The method then reports 修改失败 (change failed) without
            // touching anything. A null Keys throws in the foreach.
            OperationResult result = null;
            foreach (var id in Keys)
            {
                // A fresh property list is built for each id, so the Id entry always matches the
                // comment being updated.
                List<UpdateProperty> propertys = new List<UpdateProperty>();
                propertys.Add(new UpdateProperty() { Name = "status", Value = status });
                propertys.Add(new UpdateProperty() { Name = "Id", Value = id });
                result = base.UpdateComment(id, propertys, currentOperator);
            }
            // Only the last UpdateComment result is checked. Example: with Keys [3, 7], if 3 fails
            // and 7 succeeds, the method returns Success with 修改成功 (changed successfully).
            if (result != null && result.ResultType == OperationResultType.Success)
            {
                return new MeltaRo.P2P.Common.OperationResult(OperationResultType.Success, "修改成功");
            }
            else
                return new OperationResult(OperationResultType.WriteError, "修改失败");
        }

        public MeltaRo.P2P.Common.OperationResult GetCommentById(int id)
        {
            // Same-name forward that depends on base. to reach ZCCoreService's implementation.
            return base.GetCommentById(id);
        }

        /// <summary>
        /// Returns the base's bool directly instead of an OperationResult, unlike the other delete
        /// methods in this class.
        /// </summary>
        public bool CommentDelete(List<int> Keys)
        {
            return base.DeleteComment(Keys);

        }
        #endregion


        #region 根据项目ID获取退出方式项目列表
        /// <summary>
        /// 根据项目ID获取退出方式项目列表
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetQuitOutListByPId(int p)
        {
            // Same-name forward to the base listing by project id.
            OperationResult result = base.GetQuitOutListByPId(p);
            return result;
        }
        #endregion

        #region 根据ID查项目退出方式
        /// <summary>
        /// 根据ID查退出方式资料
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetQuitOutById(int p,int? uid)
        {
            // Despite the method name, this calls GetQuitOutByPId, the lookup by project id,
            // passing p first and the optional user id second.
            OperationResult result = base.GetQuitOutByPId(p,uid);
            return result;
        }
        #endregion

        #region 新增or更新退出方式项目
        /// <summary>
        /// 新增or更新退出方式项目
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult QuitOutAct(Data.Model.Zc.QuitOut m)
        {
            // The same upsert shape as OpenShopPlanAct. An Id above 0 updates and anything else
            // inserts, null goes where an operator would be, and exceptions are not caught here.
            if (m.Id > 0)
            {
                OperationResult result = base.UpdateQuitOut(m, null);
                return result;
            }
            else
            {
                OperationResult result = base.InsertQuitOut(m, null);
                return result;
            }

        }
        #endregion

        #region 商家列表
        /// <summary>
        /// 根据项目主键ID获取 项目商家ID列表
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetBusinessShopListById(int projectId)
        {
            // Same-name forward; the list in AppendData is built by the base for the given
            // project.
            OperationResult result = base.GetBusinessShopListById(projectId);
            return result;
        }
        #region 编辑数据
        /// <summary>
        /// 批量插入商家
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult UpdateBusinessShopList(List<Data.Model.Zc.BusinessShop> list)
        {
            // The whole list goes to the base in one call with the fixed operator. Whether each
            // item is inserted or updated is left to UpdateBusinessShopList.
            OperationInfo currentOperator = new OperationInfo { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统", RoleName = "--" };
            OperationResult result = base.UpdateBusinessShopList(list, currentOperator);
            return result;
        }
        #endregion
        #endregion


        #region 会员预访问项目接口
        /// <summary>
        /// 会员预访问项目列表
        /// </summary>
        /// <param name="where"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetBookProjectList(Expression<Func<Zc.BookProject, bool>> where, int pageIndex, int pageSize)
        {
            // The filter arrives as an Expression, so the base receives an expression tree it can
            // inspect rather than compiled code. It is passed on unchanged, with the paging
            // values.
            return base.GetBookProjectList(where, pageIndex,pageSize);
        }
        /// <summary>
        /// 会员统计
        /// </summary>
        /// <param name="where"></param>
        /// <param name="sum"></param>
        /// <returns></returns>
        public decimal GetBookProjectData(Expression<Func<Zc.BookProject, bool>> where, Expression<Func<Zc.BookProject, decimal>> sum)
        {
            // Produces a decimal aggregate over the BookProject rows matching where, using sum as
            // the value selector. The result for an empty match is decided by the base.
            return base.GetBookProjectData(where, sum);
        }

        public decimal GetProjectData(Expression<Func<Zc.ZCProjects, bool>> where, Expression<Func<Zc.ZCProjects, decimal>> sum)
        {
            // The same filter-and-aggregate pattern, applied to ZCProjects instead of BookProject.
            return base.GetProjectData(where, sum);
        }
        
        /// <summary>
        /// 更新一个预约项目
        /// </summary>
        /// <param name="id"></param>
        /// <param name="propertys"></param>
        /// <param name="isSave"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult UpdateBookProject(int id, List<UpdateProperty> propertys, bool isSave = true)
        {
            // Partial update by property list. The isSave flag, true by default, is forwarded
            // unchanged, and its effect is defined by the base.
            return base.UpdateBookProject(id, propertys, isSave);
        }
        /// <summary>
        /// 更新一个预约项目
        /// </summary>
        /// <param name="model"></param>
        /// <param name="isSave"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult UpdateBookProject(Zc.BookProject model, bool isSave = true)
        {
            // Whole-entity overload of the same update. Callers choose it when they hold the full
            // BookProject rather than a list of changed properties.
            return base.UpdateBookProject(model, isSave);
        }

        public MeltaRo.P2P.Common.OperationResult AddBookProject(Zc.BookProject model, bool isSave = true)
        {
            // Insert path for a BookProject. The isSave default of true is repeated here, so
            // omitting it behaves the same as in the update overloads.
            return base.AddBookProject(model,isSave);
        }
      
        public MeltaRo.P2P.Common.OperationResult DelBookProject(int id, bool isSave = true)
        {
            // Deletes a single BookProject by id.
            return base.DelBookProject(id,isSave);
        }

        public MeltaRo.P2P.Common.OperationResult DelBookProject(IEnumerable<int> ids, bool isSave = true)
        {
            // Many-id overload; the ids go to the base as one sequence, not one call each.
            return base.DelBookProject(ids,isSave);
        }

        public MeltaRo.P2P.Common.OperationResult GetBookProjectById(int id)
        {
            // Pass-through lookup; the entity, when found, is returned in the base result's
            // AppendData.
            return base.GetBookProjectById(id);
        }

        public int GetBookProjectCountNum(int Pid, bool Hot = true)
        {
            // Forwards to GetCountNum. When Hot is omitted it defaults to true.
            return base.GetCountNum( Pid, Hot);
        }
        #endregion

        #region 红包功能

        /// <summary>
        /// 获取全部项目的红包列表
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pagesize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetBonusList(int pageIndex, int pagesize,string name)
        {
            // Paged bonus list across all projects. pagesize is forwarded in the same position
            // that pageSize takes elsewhere.
            return base.GetBonusList(pageIndex, pagesize,name);
        }

        public MeltaRo.P2P.Common.OperationResult GetBonusListByProjectId(int pId)
        {
            // Unpaged listing restricted to one project.
            return base.GetBonusListByProjectId(pId);
        }
        /// <summary>
        /// 根据红包记录ID获取分发记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual MeltaRo.P2P.Common.OperationResult GetBonusDetailListByBonusId(int id, int pageIndex, int pagesize)
        {
            // Paged overload. The unpaged overload below returns every distribution record for the
            // bonus.
            return base.GetBonusDetailListByBonusId(id, pageIndex, pagesize);
        }
        public virtual MeltaRo.P2P.Common.OperationResult GetBonusDetailListByBonusId(int id)
        {
            return base.GetBonusDetailListByBonusId(id);
        }
        /// <summary>
        /// 插入红包分发记录
        /// </summary>
        /// <param name="bonusDetail"></param>
        /// <returns></returns>
        public virtual MeltaRo.P2P.Common.OperationResult AddBonusDetail(List<Data.Model.Zc.BonusDetail> bonusDetail)
        {
            // The list is forwarded in one call. How an empty or null list is handled is decided
            // by AddBonusDetail.
            return base.AddBonusDetail(bonusDetail);
        }
        /// <summary>
        /// 插入一条红包记录
        /// </summary>
        /// <param name="bonus"></param>
        /// <returns></returns>
        public virtual MeltaRo.P2P.Common.OperationResult AddBonus(Data.Model.Zc.Bonus bonus)
        {
            // Inserts a single bonus record through the base.
            return base.AddBonus(bonus);
        }
        /// <summary>
        /// 更新红包记录
        /// </summary>
        /// <param name="bonus"></param>
        /// <returns></returns>
        public virtual MeltaRo.P2P.Common.OperationResult UpdateBonus(Data.Model.Zc.Bonus bonus)
        {
            // Updates a bonus through the base. No operator is passed in this method.
            return base.UpdateBonus(bonus);
        }
        /// <summary>
        /// 根据红包ID获取记录
        /// </summary>
        /// <param name="bonusId"></param>
        /// <returns></returns>
        public virtual MeltaRo.P2P.Common.OperationResult GetBonusById(int bonusId)
        {
            // Lookup by bonus id, forwarded unchanged.
            return base.GetBonusById(bonusId);
        }
        
        /// <summary>
        /// 根据项目ID和年获取期数
        /// </summary>
        /// <param name="pId"></param>
        /// <param name="year"></param>
        /// <returns></returns>
        public virtual MeltaRo.P2P.Common.OperationResult GetPeriodsByProjectIdAndYear(int pId, string year)
        {
            // year is a string here; any parsing or validation of it happens in the base.
            return base.GetPeriodsByProjectIdAndYear(pId, year);
        }

        public virtual MeltaRo.P2P.Common.OperationResult GetFinancialByProjectIdAndPeriodsId(int projectId, int periodsId)
        {
            // Both ids are forwarded in the same order as received.
            return base.GetFinancialByProjectIdAndPeriodsId(projectId, periodsId);
        }
        #endregion

        #region 订单管理
        /// <summary>
        /// 查询订单列表
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pagesize"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetOrdersList(int pageIndex,int pagesize,string name)
        {
            // Paged order list with a name filter. The parameterless overload below returns the
            // unpaged list.
            return base.GetOrdersList(pageIndex,pagesize,name);
        }
       
        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetOrdersList()
        {
            // Unpaged overload; no filter is applied in this method.
            return base.GetOrdersList();
        }

        

        /// <summary>
        /// 通过Id获取订单
        /// </summary>
        /// <param name="id">订单Id</param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetOrdersById(int id)
        {
            // Lookup by order id; the result is returned as the base produced it.
            OperationResult result = base.GetOrdersById(id);
            return result;
        }


        /// <summary>
        /// 编辑订单信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult UpdateOrders(Data.Model.Zc.Orders model)
        {
            // Forwards the whole order entity. No operator or upsert choice is made here.
            OperationResult result = base.UpdateOrders(model);
            return result;
        }

        /// <summary>
        /// 删除订单信息
        /// </summary>
        /// <param name="id">订单Id</param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult DeleteOrders(int id)
        {
            // Deletes by id through the base. This method has no guard against id 0.
            OperationResult result = base.DeleteOrders(id);
            return result;
        }

        #endregion //订单管理



        #region 按钮视图管理

        /// <summary>
        /// The same load-then-update flow as ProjectStateMan, but without the key guard, so id 0
        /// goes to the lookup. A missing project returns the lookup result.
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult UpdateProjectStatus(int id, int status)
        {
            OperationInfo currentOperator = new OperationInfo { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统", RoleName = "--" };
            OperationResult result = base.GetZCProjectsById(id);
            if (result.AppendData != null)
            {
                var pro = result.AppendData as Data.Model.Zc.ZCProjects;
                pro.ProjectStatus = status;
                result = base.UpdateZCProjects(pro, currentOperator);
            }
            return result;
        }

        /// <summary>
        /// Sets OpenShopPlanDays on the loaded project and keeps its other fields. days is not
        /// range-checked here, so zero or negative values reach UpdateZCProjects as given.
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult UpdateProjectShopPlan(int id, int days)
        {
            OperationInfo currentOperator = new OperationInfo { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统", RoleName = "--" };
            OperationResult result = base.GetZCProjectsById(id);
            if (result.AppendData != null)
            {
                var pro = result.AppendData as Data.Model.Zc.ZCProjects;
                pro.OpenShopPlanDays = days;
                result = base.UpdateZCProjects(pro, currentOperator);
            }
            return result;
        }
        #endregion

        #region 管理员管理模块
        /// <summary>
        /// 权限列表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetPowerList(int id, int size, string name)
        {
            // id, size and name are forwarded in the order received.
            OperationResult result = base.GetPowerList(id, size, name);
            return result;
        }
        /// <summary>
        /// 获取权限
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetPowerById(int id)
        {
            // Lookup by power id. ValUserRolePower below uses the same base call for each granted
            // power.
            OperationResult result = base.GetPowerById(id);
            return result;
        }

        /// <summary>
        /// 删除权限
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult DeletePower(List<int> ids)
        {
            // List overload of the power delete; the list goes to the base in one call.
            OperationResult result = base.DeletePower(ids);
            return result;
        }

        public MeltaRo.P2P.Common.OperationResult DeletePower(int id)
        {
            // Single-id overload of the power delete.
            OperationResult result = base.DeletePower(id);
            return result;
        }

        /// <summary>
        /// 添加权限
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult InsertPower(Zc.ZCPower model)
        {
            // Inserts the entity as supplied. PowerSave below builds one from a view model first.
            OperationResult result = base.InsertPower(model);
            return result;
        }
        /// <summary>
        /// 修改权限
        /// </summary>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult UpdatePower(Zc.ZCPower model)
        {
            // Updates with the entity as supplied; no fields are filled in here.
            OperationResult result = base.UpdatePower(model);
            return result;
        }

        /// <summary>
        /// Builds a fresh ZCPower from the view model, copying four fields. On update, only those
        /// fields and Id are set on the object sent to UpdatePower; every other ZCPower field is
        /// left at its default on that object.
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult PowerSave(ZCPowerModel model)
        {
            try
            {
                PublicHelper.CheckArgument(model, "model");
                Zc.ZCPower _model = new Zc.ZCPower();
                _model.PowerName = model.PowerName;
                _model.PowerController = model.PowerController;
                _model.PowerAction = model.PowerAction;
                _model.PowerUrl = model.PowerUrl;
                // An Id above 0 selects update; 0 or a negative Id selects insert, so the new
                // record's Id is left for the base to assign.
                if (model.Id > 0)
                {
                    _model.Id = model.Id;
                    return base.UpdatePower(_model);
                }
                else
                {
                    return base.InsertPower(_model);
                }

            }
            catch (Exception ex)
            {
                // The log entry is prefixed ModuleAct, not PowerSave, so search for that text when
                // tracing failures of this method.
                Logger.Debug("ModuleAct:" + ex.ToString());
            }
            return new MeltaRo.P2P.Common.OperationResult(OperationResultType.WriteError, OperationResultType.WriteError.ToDescription(), "操作失败");
        }
        #endregion

        #region 管理员角色表
        /// <summary>
        /// 角色列表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetRoleList(int id, int size, string name)
        {
            // Paged role list; the arguments are forwarded in the order received.
            OperationResult result = base.GetRoleList(id, size, name);
            return result;
        }
        /// <summary>
        /// 获取角色
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetRoleById(int id)
        {
            // Lookup by role id.
            OperationResult result = base.GetRoleById(id);
            return result;
        }

        /// <summary>
        /// 删除角色
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult DeleteRole(List<int> ids)
        {
            // List overload of the role delete.
            OperationResult result = base.DeleteRole(ids);
            return result;
        }

        public MeltaRo.P2P.Common.OperationResult DeleteRole(int id)
        {
            // Single-id overload of the role delete.
            OperationResult result = base.DeleteRole(id);
            return result;
        }

        /// <summary>
        /// 添加角色
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult InsertRole(Admins.Role model)
        {
            // Inserts the entity as supplied; RoleSave below builds one from a view model.
            OperationResult result = base.InsertRole(model);
            return result;
        }
        /// <summary>
        /// 修改角色
        /// </summary>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult UpdateRole(Admins.Role model)
        {
            // Updates with the entity as supplied.
            OperationResult result = base.UpdateRole(model);
            return result;
        }

        /// <summary>
        /// Builds a new Role from the view model. AddDate is set to the current time on both paths,
        /// so an edit also overwrites the value in the object sent to UpdateRole. Example: editing
        /// role 4 sends a Role with Id 4, AddDate equal to now and IsDeleted set to false.
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult RoleSave(RolesModel model)
        {
            try
            {
                PublicHelper.CheckArgument(model, "model");
                Admins.Role _model = new Admins.Role();
                _model.Name = model.Name;
                _model.AddDate = DateTime.Now;
                _model.AddUser = model.AddUser;
                _model.Sort = model.Sort;
                _model.Icon = model.Icon;
                // IsDeleted is set to false on every save, so the object sent for update always
                // carries false whatever was stored before.
                _model.IsDeleted = false;
                if (model.Id > 0)
                {
                    _model.Id = model.Id;
                    return base.UpdateRole(_model);
                }
                else
                {
                    return base.InsertRole(_model);
                }

            }
            catch (Exception ex)
            {
                // The RoleSave prefix marks which method wrote the debug entry.
                Logger.Debug("RoleSave:" + ex.ToString());
            }
            return new MeltaRo.P2P.Common.OperationResult(OperationResultType.WriteError, OperationResultType.WriteError.ToDescription(), "操作失败");
        }
        #endregion

        #region 角色权限表
        /// <summary>
        /// 角色权限列表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetRolePowerList(int id, int size, string name)
        {
            // Paged role-power list, forwarded unchanged.
            OperationResult result = base.GetRolePowerList(id, size, name);
            return result;
        }
        /// <summary>
        /// 获取角色权限
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetRolePowerById(int id)
        {
            // Lookup by role-power id.
            OperationResult result = base.GetRolePowerById(id);
            return result;
        }

        /// <summary>
        /// 删除角色权限
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult DeleteRolePower(List<int> ids)
        {
            // List overload of the role-power delete.
            OperationResult result = base.DeleteRolePower(ids);
            return result;
        }

        public MeltaRo.P2P.Common.OperationResult DeleteRolePower(int id)
        {
            // Single-id overload of the role-power delete.
            OperationResult result = base.DeleteRolePower(id);
            return result;
        }

        /// <summary>
        /// 添加角色权限
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult InsertRolePower(Zc.ZCRolePower model)
        {
            // Inserts the entity as supplied.
            OperationResult result = base.InsertRolePower(model);
            return result;
        }
        /// <summary>
        /// 修改角色权限
        /// </summary>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult UpdateRolePower(Zc.ZCRolePower model)
        {
            // Updates with the entity as supplied.
            OperationResult result = base.UpdateRolePower(model);
            return result;
        }

        /// <summary>
        /// Builds a new ZCRolePower from the view model and stamps AddTime with the current time on
        /// both insert and update. PowerId is copied as is; ValUserRolePower reads it as
        /// comma-separated power ids.
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult RolePowerSave(RolePowerModel model)
        {
            try
            {
                PublicHelper.CheckArgument(model, "model");
                Zc.ZCRolePower _model = new Zc.ZCRolePower();
                _model.AddTime = DateTime.Now;
                _model.RoleId = model.RoleId;
                _model.PowerId = model.PowerId;
                _model.PowerName = model.PowerName;
                _model.RoleName = model.RoleName;
                if (model.Id > 0)
                {
                    _model.Id = model.Id;
                    // On update, only the copied fields and Id are set on the object handed to
                    // UpdateRolePower.
                    return base.UpdateRolePower(_model);
                }
                else
                {
                    return base.InsertRolePower(_model);
                }

            }
            catch (Exception ex)
            {
                // The RolePowerSave prefix marks which method wrote the debug entry.
                Logger.Debug("RolePowerSave:" + ex.ToString());
            }
            return new MeltaRo.P2P.Common.OperationResult(OperationResultType.WriteError, OperationResultType.WriteError.ToDescription(), "操作失败");
        }
        #endregion

        #region 管理员角色表
        /// <summary>
        /// 管理员角色列表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetUserAdminRoleList(int id, int size, string name)
        {
            // Paged list of admin-to-role assignments, forwarded unchanged.
            OperationResult result = base.GetUserAdminRoleList(id, size, name);
            return result;
        }
        /// <summary>
        /// 获取管理员角色
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetUserAdminRoleById(int id)
        {
            // Lookup by assignment id.
            OperationResult result = base.GetUserAdminRoleById(id);
            return result;
        }

        /// <summary>
        /// 删除管理员角色
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult DeleteUserAdminRole(List<int> ids)
        {
            // List overload of the assignment delete.
            OperationResult result = base.DeleteUserAdminRole(ids);
            return result;
        }

        public MeltaRo.P2P.Common.OperationResult DeleteUserAdminRole(int id)
        {
            // Single-id overload of the assignment delete.
            OperationResult result = base.DeleteUserAdminRole(id);
            return result;
        }

        /// <summary>
        /// 添加管理员角色
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult InsertUserAdminRole(Zc.UserAdminRole model)
        {
            // Inserts the assignment as supplied.
            OperationResult result = base.InsertUserAdminRole(model);
            return result;
        }
        /// <summary>
        /// 修改管理员角色
        /// </summary>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult UpdateUserAdminRole(Zc.UserAdminRole model)
        {
            // Updates the assignment as supplied.
            OperationResult result = base.UpdateUserAdminRole(model);
            return result;
        }

        /// <summary>
        /// Builds a new UserAdminRole from the view model with AddTime set to now on both paths.
        /// RoleId is copied as text; ValUserRolePower splits it on commas, so one assignment can
        /// carry several role ids.
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult UserAdminRoleSave(UserAdminRoleModel model)
        {
            try
            {
                PublicHelper.CheckArgument(model, "model");
                Zc.UserAdminRole _model = new Zc.UserAdminRole();
                _model.AddTime = DateTime.Now;
                _model.RoleId = model.RoleId;
                _model.UserId = model.UserId;
                _model.RoleName = model.RoleName;
                _model.UserName = model.UserName;

                if (model.Id > 0)
                {
                    _model.Id = model.Id;
                    // On update, only the copied fields and Id are set on the object sent to
                    // UpdateUserAdminRole.
                    return base.UpdateUserAdminRole(_model);
                }
                else
                {
                    return base.InsertUserAdminRole(_model);
                }

            }
            catch (Exception ex)
            {
                // The UserAdminRoleSave prefix marks which method wrote the debug entry.
                Logger.Debug("UserAdminRoleSave:" + ex.ToString());
            }
            return new MeltaRo.P2P.Common.OperationResult(OperationResultType.WriteError, OperationResultType.WriteError.ToDescription(), "操作失败");
        }
        #endregion

        /// <summary>
        /// 管理员列表
        /// </summary>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetAdminList()
        {
            // Unpaged admin list with no filter.
            OperationResult result = base.GetAdminList();
            return result;
        }

        /// <summary>
        /// 角色列表
        /// </summary>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetRoleList()
        {
            // Unpaged overload of the paged GetRoleList above.
            OperationResult result = base.GetRoleList();
            return result;
        }

        /// <summary>
        /// 权限列表
        /// </summary>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetPowerList()
        {
            // Unpaged overload of the paged GetPowerList above.
            OperationResult result = base.GetPowerList();
            return result;
        }



        /// <summary>
        /// 权限验证
        /// </summary>
        /// <param name="id">会员ID</param>
        /// <param name="controller">控制器</param>
        /// <param name="action">视图</param>
        /// <returns>true成功</returns>
        public bool ValUserRolePower(int id, string controller, string action)
        {
            // Collects every role-power row reached through the user's roles. The lookup order is
            // user to role assignments, then distinct role ids, then role-power rows, then power
            // ids, then powers and their URLs.
            List<Zc.ZCRolePower> listRolePower = new List<Zc.ZCRolePower>();
            // Loads every role assignment of the user. AppendData is cast with as, so a result
            // holding anything other than a List<UserAdminRole> becomes null here.
            List<Zc.UserAdminRole> listRole = base.GetUserAdminRoleByUserId(id).AppendData as List<Zc.UserAdminRole>;
            // Collapses repeated role ids across assignments. Example: assignments with RoleId
            // "1,2" and "2" give {"1","2"}, so role 2 is queried only once.
            HashSet<string> hashSetRoleId = new HashSet<string>();

            foreach (var item in listRole)
            {
                // Pieces are kept exactly as split, without trimming. "1, 2" yields "1" and " 2",
                // which count as different keys.
                string[] roleStr = item.RoleId.Split(',');
                foreach (var iString in roleStr)
                {
                    hashSetRoleId.Add(iString);
                }
            }
            foreach (var item in hashSetRoleId)
            {
                // One GetRolePowerByRoleId call per distinct role id, with the id passed as a
                // string.
                List<Zc.ZCRolePower> listPower = base.GetRolePowerByRoleId(item).AppendData as List<Zc.ZCRolePower>;
                listRolePower.AddRange(listPower);
            }
            List<string> listPowerId = new List<string>();
            foreach (var item in listRolePower)
            {
                // PowerId is also comma-separated. Ids are gathered without removing repeats, so a
                // power granted by two roles is fetched twice, which does not change the outcome.
                listPowerId.AddRange(item.PowerId.Split(',').ToList());
            }

            // Builds the URL to look for as /controller/action. Example: controller Project and
            // action Edit give /Project/Edit.
            string action1 = "/" + controller + "/" + action;

            List<Zc.ZCPower> listpowerName = new List<Zc.ZCPower>();

            foreach (var item in listPowerId)
            {
                // Convert.ToInt32 parses each id. Text that is not an integer, including an empty
                // piece left by a trailing comma, throws FormatException.
                Zc.ZCPower temp = base.GetPowerById(Convert.ToInt32(item)).AppendData as Zc.ZCPower;
                // Ids that do not resolve to a power are dropped, so they grant nothing.
                if (temp != null)
                    listpowerName.Add(temp);
            }

            List<string> list = new List<string>();
            foreach (var item in listpowerName)
            {
                list.Add(item.PowerUrl);

            }

            // List<string>.Contains uses ordinal equality, so the match is exact and
            // case-sensitive. /project/edit does not match a PowerUrl of /Project/Edit, and a
            // trailing slash or query string also prevents a match.
            if (list.Contains(action1))
            {
                return true;
            }
            else
                return false;

        }
        #region 礼包管理



        /// <summary>
        /// 礼包列表
        /// </summary>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetGoodList(int id, int size, string name)
        {
            // Paged gift-pack list, forwarded unchanged.
            OperationResult result = base.GetGoodList(id, size, name);
            return result;
        }

        public MeltaRo.P2P.Common.OperationResult DeleteGoodList(List<int> ids)
        {
            // List overload of the goods delete.
            OperationResult result = base.DeleteGoodList(ids);
            return result;
        }

        public MeltaRo.P2P.Common.OperationResult DeleteGood(int id)
        {
            // Single-id overload of the goods delete.
            OperationResult result = base.DeleteGood(id);
            return result;
        }

        /// <summary>
        /// Upsert for goods. The Success set here is replaced by whichever branch runs: update when
        /// Id &gt; 0, insert otherwise. There is no try block, so base exceptions reach the caller.
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult InsertorUpdateGood(Zc.Goods model)
        {
            OperationResult result = new OperationResult(OperationResultType.Success);
            if (model.Id > 0)
            {
                result = base.UpdateGood(model);
            }
            else
            {
                result = base.InsertGood(model);
            }
            return result;
        }

        public MeltaRo.P2P.Common.OperationResult GetGoodById(int key)
        {
            // Lookup by goods id.
            OperationResult result = base.GetGoodById(key);
            return result;
        }

        /// <summary>
        /// 获取类型列表
        /// </summary>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetGoodTypeList()
        {
            // Unpaged type list; the paged overload follows.
            OperationResult result = base.GetGoodTypeList();
            return result;
        }
        /// <summary>
        /// 礼包类型列表
        /// </summary>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetGoodTypeList(int id, int size, string name)
        {
            // Paged type list; the arguments are forwarded in the order received.
            OperationResult result = base.GetGoodTypeList(id, size, name);
            return result;
        }

        public MeltaRo.P2P.Common.OperationResult GetGoodTypeById(int key)
        {
            // Lookup by type id.
            OperationResult result = base.GetGoodTypeById(key);
            return result;
        }

        /// <summary>
        /// The same upsert shape as InsertorUpdateGood, applied to goods types.
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult InsertorUpdateGoodType(Data.Model.Zc.GoodType model)
        {
            OperationResult result = new OperationResult(OperationResultType.Success);
            if (model.Id > 0)
            {
                result = base.UpdateGoodType(model);
            }
            else
            {
                result = base.InsertGoodType(model);
            }
            return result;
        }

        public MeltaRo.P2P.Common.OperationResult DeleteGoodTypeList(List<int> ids)
        {
            // List overload of the type delete.
            OperationResult result = base.DeleteGoodTypeList(ids);
            return result;
        }

        public MeltaRo.P2P.Common.OperationResult DeleteGoodType(int id)
        {
            // Single-id overload of the type delete.
            OperationResult result = base.DeleteGoodType(id);
            return result;
        }
        #endregion

        #region 页底管理


        public MeltaRo.P2P.Common.OperationResult GetFootPageList(int id, int size, string name)
        {
            // Paged footer-page list, forwarded unchanged.
            OperationResult result = base.GetFootPageList(id, size, name);
            return result;
        }

        public MeltaRo.P2P.Common.OperationResult DeleteFootPageList(List<int> ids)
        {
            OperationResult result = base.DeleteFootPageList(ids);
            // List overload of the footer delete.
            return result;
        }

        public MeltaRo.P2P.Common.OperationResult DeleteFootPage(int id)
        {
            OperationResult result = base.DeleteFootPage(id);
            // Single-id overload of the footer delete.
            return result;
        }

        public MeltaRo.P2P.Common.OperationResult GetFootPageById(int key)
        {
            OperationResult result = base.GetFootPageById(key);
            // Lookup by footer-page id.
            return result;
        }

        /// <summary>
        /// The same upsert shape as the goods methods: update when Id &gt; 0, insert otherwise,
        /// with the starting Success always replaced.
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult InsertorUpdateFootPage(Zc.FootPage model)
        {
            OperationResult result = new OperationResult(OperationResultType.Success);
            if (model.Id > 0)
            {
                result = base.UpdateFootPage(model);
            }
            else
            {
                result = base.InsertFootPage(model);
            }
            return result;
        }
        #endregion

        #region
        /// <summary>
        /// 审核人
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult CheckAdminName(string name)
        {
            // The name is passed to the base check unchanged; the meaning of the result is defined
            // there.
            OperationResult result = base.CheckAdminName(name);
            return result;
        }
        /// <summary>
        /// 基数列表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetBaseNumberList(int id, int size)
        {
            // Paged list with no name filter, unlike most paged lists in this class.
            OperationResult result = base.GetBaseNumberList(id, size);
            return result;
        }
        /// <summary>
        /// 获取基数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetBaseNumberById(int key)
        {
            // Lookup by id.
            OperationResult result = base.GetBaseNumberById(key);
            return result;
        }
        /// <summary>
        /// 修改基数
        /// </summary> 
        /// <param name="model"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult UpdateBaseNumber(Zc.SetIndexBaseNumber model)
        {
            // Updates with the model as supplied. No insert path exists in this method.
            OperationResult result = base.UpdateBaseNumber(model);
            return result;
        }
        #endregion


        #region 流水数据统计

        /// <summary>
        /// 获取数量
        /// </summary>
        public MeltaRo.P2P.Common.OperationResult GetCount(string time, int status)
        {
            // time is passed as a string and status as an int; the base parses and applies both.
            OperationResult result = base.GetCount(time, status);
            return result;
        }

        #endregion


        #region 后台添加项目提交易宝

        /// <summary>
        /// 重置项目状态
        /// </summary>
        /// <param name="id">项目Id</param>
        /// <param name="type">类型 1：批准认筹 2：变回审核</param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult ResetProjectStatus(int id, int type)
        {
            // type is not validated here. Values other than the documented ones go to the base as
            // they are.
            OperationResult result = base.ResetProjectStatus(id, type);
            return result;
        }

        /// <summary>
        /// 根据项目状态查找项目
        /// </summary>
        /// <param name="projectStatus"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetZCProjectList(int projectStatus)
        {
            // Unpaged list filtered by a single project status value.
            OperationResult result = base.GetZCProjectList(projectStatus);
            return result;
        }
        /// <summary>
        /// 插入项目提交单数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult InsertCredential(Zc.Credential model)
        {
            // Inserts the credential as supplied.
            OperationResult result = base.InsertCredential(model);
            return result;
        }

        /// <summary>
        /// 根据项目Id获取项目提交单数据
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetCredentialByProjectId(int projectId)
        {
            // Lookup by project id rather than by credential id.
            OperationResult result = base.GetCredentialByProjectId(projectId);
            return result;
        }
        #endregion

        #region 后台查看项目路演详情
        /// <summary>
        /// 根据状态查找ZCProject
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetProjectByStatus(int pageIndex, int pageSize, int status)
        {
            // Paged list where the third argument is a status filter, not a name.
            OperationResult result = base.GetProjectByStatus(pageIndex, pageSize, status);
            return result;
        }
        /// <summary>
        /// 查看项目路演详情
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetProjectDetailById(int pid)
        {
            // Pass-through lookup by project id.
            OperationResult result = base.GetProjectDetailById(pid);
            return result;
        }
        #endregion

        #region 管理员验证


        public MeltaRo.P2P.Common.OperationResult GetUserRoleName(int id)
        {
            // Same-name forward; the role name lookup lives in the base.
            return base.GetUserRoleName(id);
        }

        #endregion


        #region 投资人导入项目
        /// <summary>
        /// preheatStatus and preheatedStatus default to 3 and 4 when omitted. Optional parameter
        /// values are compiled into each call site, so changing these defaults only affects callers
        /// once they are rebuilt.
        /// </summary>
        public virtual MeltaRo.P2P.Common.OperationResult GetZCProjectsList(int pageIndex, int pagesize, string name,
            int preheatStatus = 3, int preheatedStatus = 4)
        {
            return base.GetZCProjectsList(pageIndex, pagesize, name, preheatStatus, preheatedStatus);
        }

        #endregion

        #region //项目服务商投号
        public virtual MeltaRo.P2P.Common.OperationResult GetZCProjectsList(int pageIndex, int pagesize, string name, List<int> statusList)
        {
            // Overload taking an explicit status list instead of the two defaulted status values.
            return base.GetZCProjectsList(pageIndex, pagesize, name, statusList);
        }
        #endregion
        #region "项目明星"

        /// <summary>
        /// 项目明星
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetProjectStarByProjectId(int id)
        {
            // Lookup by project id.
            OperationResult result = base.GetProjectStarByProjectId(id);
            return result;
        }
      
        #region redata
        /// <summary>
        /// 项目明星列表
        /// </summary>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetProjectStarList(int pageIndex, int pageSize)
        {
            // Paged overload; the parameterless one below returns the full list.
            return base.GetProjectStarList(pageIndex, pageSize);
        }

          /// <summary>
        /// 项目明星列表
        /// </summary>
        /// <returns></returns>
        public MeltaRo.P2P.Common.OperationResult GetProjectStarList()
        {
            // Unpaged overload.
            return base.GetProjectStarList();
        }
        #endregion

        #endregion

        #region 项目点和列表
        public MeltaRo.P2P.Common.OperationResult GetSalesList(int projectId, int pageIndex = 1, int pageSize = 10, string name = "")
        {
            // Defaults of page 1, size 10 and an empty name apply when the caller omits them.
            return base.GetSalesList(projectId, pageIndex, pageSize, name);
        }
        /// <summary>
        /// 根据ID获取Sales数据
        /// </summary>
        public virtual MeltaRo.P2P.Common.OperationResult GetSalesById(int id)
        {
            // Lookup by Sales id.
            return base.GetSalesById(id);
        }
        /// <summary>
        /// 更新Sales数据
        /// </summary>
        public virtual MeltaRo.P2P.Common.OperationResult UpdateSales(Zc.Sales sales)
        {
            // Updates the entity as supplied.
            return base.UpdateSales(sales);
        }
        /// <summary>
        /// 新增Sales数据
        /// </summary>
        public virtual MeltaRo.P2P.Common.OperationResult AddSales(Zc.Sales sales)
        {
            // Inserts the entity as supplied.
            return base.AddSales(sales);
        }
        /// <summary>
        /// 根据ID删除Sales数据
        /// </summary>
        public virtual MeltaRo.P2P.Common.OperationResult DeleteSales(int id)
        {
            // Deletes by id; there is no guard against id 0 in this method.
            return base.DeleteSales(id);
        }
        #endregion


        #region 项目动态标记

        /// <summary>
        /// 添加标记记录
        /// </summary>
        /// <param name="termLoansRecord"></param>
        /// <returns></returns>
        public virtual MeltaRo.P2P.Common.OperationResult AddTermLoansRecord(Zc.TermLoansRecord termLoansRecord)
        {
            // Inserts the record as supplied.
            return base.AddTermLoansRecord(termLoansRecord);
        }

        public virtual MeltaRo.P2P.Common.OperationResult GetTermLoansRecordList(int projectId, int pageIndex = 1, int pageSize = 10, string name = "")
        {
            // Same paging defaults as GetSalesList: page 1, size 10 and an empty name.
            return base.GetTermLoansRecordList(projectId, pageIndex, pageSize, name);
        }

        public virtual MeltaRo.P2P.Common.OperationResult GetTermLoansRecordById(int id)
        {
            // Lookup by record id.
            return base.GetTermLoansRecordById(id);
        }
        public virtual MeltaRo.P2P.Common.OperationResult UpdateTermLoansRecord(Zc.TermLoansRecord termLoansRecord)
        {
            // Updates the record as supplied.
            return base.UpdateTermLoansRecord(termLoansRecord);
        }

        /// <summary>
        /// 根据项目ID获取记录
        /// </summary>
        /// <param name="pId"></param>
        /// <returns></returns>
        public virtual MeltaRo.P2P.Common.OperationResult GetTermLoansRecordByProjectId(int pId)
        {
            // Lookup by project id rather than by record id.
            return base.GetTermLoansRecordByProjectId(pId);
        }
        #endregion


        #region 搜索
        public MeltaRo.P2P.Common.OperationResult GetProjectListByIds(List<int> ids)
        {
            // The ids are forwarded in one call; the base decides the order of the results and
            // what happens to unmatched ids.
            return base.GetProjectListByIds(ids);
        }
        #endregion

        #region 优惠券
        public MeltaRo.P2P.Common.OperationResult GetProjectListByIdsAndStatus(List<int?> ids, int status = 0)
        {
            // Takes nullable ids, and status defaults to 0 when omitted.
            return base.GetProjectListByIdsAndStatus(ids,status);
        }
        #endregion

        #region 红包
        public MeltaRo.P2P.Common.OperationResult GetBonusByProjectIds(List<int?> ids)
        {
            // Nullable project ids are forwarded in one call.
            return base.GetBonusByProjectIds(ids);
        }

        public MeltaRo.P2P.Common.OperationResult GetBonusDetailsByBonusIdAndUserName(List<int> bIds, string username)
        {
            // Filters distribution records by several bonus ids and one user name in a single base
            // call.
            return base.GetBonusDetailsByBonusIdAndUserName(bIds,username);
        }

        public MeltaRo.P2P.Common.OperationResult GetBonusByProjectId(int pId)
        {
           // Single-project lookup; compare GetBonusListByProjectId above, which calls a different
           // base method.
           return base.GetBonusByProjectId(pId);
        }
        public virtual MeltaRo.P2P.Common.OperationResult GetBonusDetailsByBonusId(List<int?> bonusIds)
        {
            // Nullable bonus ids are forwarded in one call.
            return base.GetBonusDetailsByBonusId(bonusIds);
        }
        #endregion

        #region  众筹数据

        public MeltaRo.P2P.Common.OperationResult GetProductCount()
        {
            // Pass-through count with no arguments; what is counted is decided by GetProductCount.
            return base.GetProductCount();
        }

        #endregion

    }


}
