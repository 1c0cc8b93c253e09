using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Security;
using Admins = MeltaRo.P2P.Data.Model.Admins;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Core.Services;
using MeltaRo.P2P.Site.Models;
using MeltaRo.P2P.Site.Models.ZC;
using UsersManagement = MeltaRo.P2P.Data.Model.UsersManagement;
using Zc = MeltaRo.P2P.Data.Model.Zc;

namespace MeltaRo.P2P.Site.IServices
{
    public interface IZCSiteService
    {
        /// <summary>
        /// Insert-or-update for a project. `Id &gt; 0` means the row already exists and is updated;
        /// zero or a negative value inserts a new one. Every write is attributed to the fixed
        /// platform-system operator (user 1, local address), not to the logged-in admin.
        /// </summary>
        MeltaRo.P2P.Common.OperationResult ProjectAct(Data.Model.Zc.ZCProjects model);

        /// <summary>
        /// Sets `ProjectStatus` on one project, leaving `ProjectCheckStatus` untouched. Key 0 is
        /// rejected up front with the same "删除失败" message used by the delete methods.
        /// </summary>
        MeltaRo.P2P.Common.OperationResult ProjectStateMan(int key, int state);

        /// <summary>
        /// Batch form of the status change. Each key is loaded and saved separately, with no shared
        /// transaction, so earlier updates stay saved if a later one fails.
        /// </summary>
        MeltaRo.P2P.Common.OperationResult ProjectStateMan(List<int> keys, int state);

        /// <summary>
        /// Used for preheating projects. It writes the given state into `ProjectCheckStatus` and
        /// always resets `ProjectStatus` to 0, unlike `ProjectStateMan`, which changes only
        /// `ProjectStatus`.
        /// </summary>
        MeltaRo.P2P.Common.OperationResult SetPreHotProjectState(int key, int state);

        /// <summary>
        /// Batch preheat update with the same per-key, last-result-wins behaviour as the batch
        /// `ProjectStateMan`.
        /// </summary>
        MeltaRo.P2P.Common.OperationResult SetPreHotProjectState(List<int> keys, int state);

        /// <summary>
        /// Changes only `ProjectCheckStatus`. It differs from `SetPreHotProjectState` in that
        /// `ProjectStatus` is left as it was.
        /// </summary>
        MeltaRo.P2P.Common.OperationResult SetProjectState(int key, int state);

        /// <summary>
        /// Batch form of `SetProjectState`. Each key is saved independently, and the returned
        /// result reflects only the last key.
        /// </summary>
        MeltaRo.P2P.Common.OperationResult SetProjectState(List<int> keys, int state);

        /// <summary>
        /// Sends a project back for re-editing by zeroing both `ProjectCheckStatus` and
        /// `ProjectStatus`. The project then carries the same two values a fresh preheat reset
        /// would give it.
        /// </summary>
        MeltaRo.P2P.Common.OperationResult BackCheckProject(int key);

        /// <summary>
        /// Batch send-back. Keys that are not found are skipped silently, except when the missing
        /// key is the last one, whose lookup result becomes the return value.
        /// </summary>
        MeltaRo.P2P.Common.OperationResult BackCheckProject(List<int> keys);

        /// <summary>
        /// Only key 0 is filtered out. Unlike the batch overload, no operator info is passed to the
        /// base delete.
        /// </summary>
        MeltaRo.P2P.Common.OperationResult DeleteProject(int key);

        /// <summary>
        /// Batch delete hands the whole key list to the base method in one call, with the fixed
        /// platform operator.
        /// </summary>
        MeltaRo.P2P.Common.OperationResult DeleteProject(List<int> keys);

        MeltaRo.P2P.Common.OperationResult GetProjectItemById(int id);

        MeltaRo.P2P.Common.OperationResult GetProjectList(int pageIndex, int pageSize, string name);

        MeltaRo.P2P.Common.OperationResult GetProjectList();

        /// <summary>
        /// 查询初审驳回列表
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetFirstCheckFailList(int pageIndex, int pageSize, string name);

        /// <summary>
        /// 查询未初审项目列表
        /// </summary>
        MeltaRo.P2P.Common.OperationResult GetNoFirstCheckProjectList(int pageIndex, int pageSize, string name);

        /// <summary>
        /// 复审未开启项目列表
        /// </summary>
        MeltaRo.P2P.Common.OperationResult GetNoTwoCheckProjectList(int pageIndex, int pageSize, string name);

        /// <summary>
        ///满标复审列表
        /// </summary>
        MeltaRo.P2P.Common.OperationResult GetManbiaoCheckList(int pageIndex, int pageSize, string name);

        /// <summary>
        ///满标复审驳回列表
        /// </summary>
        MeltaRo.P2P.Common.OperationResult GetManbiaoCheckFailList(int pageIndex, int pageSize, string name);

        /// <summary>
        /// 查询复审未通过的
        /// </summary>
        MeltaRo.P2P.Common.OperationResult GetNoCheckProjectList(int pageIndex, int pageSize, string name);

        /// <summary>
        /// 查询复审通过的
        /// </summary>
        MeltaRo.P2P.Common.OperationResult GetCheckEndProjectList(int pageIndex, int pageSize, string name);

        /// <summary>
        /// 获取进行中的项目
        /// </summary>
        MeltaRo.P2P.Common.OperationResult GetProjectingList(int pageIndex, int pageSize, string name);

        /// <summary>
        /// 获取完成的项目
        /// </summary>
        MeltaRo.P2P.Common.OperationResult GetProjectedList(int pageIndex, int pageSize, string name);

        /// <summary>
        /// 预热中的项目列表
        /// </summary>
        MeltaRo.P2P.Common.OperationResult GetPreProjectList(int pageIndex, int pageSize, string name);

        /// <summary>
        /// 认筹失败项目列表
        /// </summary>
        MeltaRo.P2P.Common.OperationResult GetFailProjectList(int pageIndex, int pageSize, string name);

        /// <summary>
        /// 获取已筹金额大于融资金额的项目列表
        /// </summary>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetSuccessProjectList(int pageIndex, int pageSize, string name);

        string GetIndustryName(int? p);

        /// <summary>
        /// 根据ID获取行业数据ZCIndustry
        /// </summary>
        /// <param name="p">ID</param>
        /// <returns>OperationResult { AppendData = 行业数据ZCIndustry;ResultType(OperationResultType:NoChanged,QueryNull,Success)}</returns>
        MeltaRo.P2P.Common.OperationResult GetIndustryItemById(int p);

        /// <summary>
        /// 根据ID删除行业分类
        /// </summary>
        /// <param name="key">行业分类ID</param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult DeleteIndustry(int key);

        /// <summary>
        /// The batch delete does not run the child-category check that the single-key overload
        /// performs. It passes the keys straight to the base method.
        /// </summary>
        MeltaRo.P2P.Common.OperationResult DeleteIndustry(List<int> keys);

        MeltaRo.P2P.Common.OperationResult GetIndustryList(int p);

        /// <summary>
        /// 行业分类列表
        /// </summary>
        /// <param name="pageIndex">当前页码数,1 为第一页</param>
        /// <param name="pageSize">每页约定显示的记录数</param>
        /// <param name="name">模糊查询的关键字，可以为空字符串</param>
        /// <returns>OperationResult { AppendData = new PaginationModel<T> {  Items = 查询到的符合条件的ZCIndustry集,  PageSize = 显示行数,   TotalRecords= 总记录数, PageIndex = 当前页码数,},ResultType(OperationResultType:NoChanged,QueryNull,Success)}</returns>
        MeltaRo.P2P.Common.OperationResult GetIndustryList(int pageIndex, int pageSize, string name);

        /// <summary>
        /// 插入or更新行业数据
        /// </summary>
        /// <param name="model">ZCIndustry模型</param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult IndustryAct(Data.Model.Zc.ZCIndustry model);

        /// <summary>
        /// 根据ID查询开店方案
        /// </summary>
        /// <param name="p"></param>
        /// <returns>OperationResult { AppendData = Data.Model.Zc.OpenShopPlan, ResultType(OperationResultType:NoChanged,QueryNull,Success)}</returns>
        MeltaRo.P2P.Common.OperationResult GetOpenShopPlanItemById(int p);

        /// <summary>
        /// 根据项目ID查询开店方案
        /// </summary>
        /// <param name="p"></param>
        /// <returns>OperationResult { AppendData = Data.Model.Zc.OpenShopPlan, ResultType(OperationResultType:NoChanged,QueryNull,Success)}</returns>
        MeltaRo.P2P.Common.OperationResult GetOpenShopPlanItemByPId(int p);

        /// <summary>
        ///  插入or更新开店方案
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult OpenShopPlanAct(Zc.OpenShopPlan m);

        /// <summary>
        /// OperationResult.AppendData.data 开店方案,OperationResult.AppendData3 开店数量。OperationResult.OtherData商户开店情况
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetOpenShopByPId(int p, int? uid);

        MeltaRo.P2P.Common.OperationResult GetProjectCommentList(int pageIndex, int pageSize, string name, int status);

        /// <summary>
        /// Passes the comment entity straight to the base delete; no key check is done here.
        /// </summary>
        MeltaRo.P2P.Common.OperationResult CommentDelete(Data.Model.Zc.ProjectComment model);

        /// <summary>
        /// Sets `status` on each listed comment, one update per id. Each call names the fields
        /// "status" and "Id" as property updates, and those names must match what the base
        /// `UpdateComment` expects.
        /// </summary>
        MeltaRo.P2P.Common.OperationResult CommentEditStatus(List<int> Keys, int status);

        MeltaRo.P2P.Common.OperationResult GetCommentById(int id);

        /// <summary>
        /// Returns the base method's bool directly instead of an `OperationResult`, unlike the
        /// other delete methods.
        /// </summary>
        bool CommentDelete(List<int> Keys);

        /// <summary>
        /// 根据项目ID获取退出方式项目列表
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetQuitOutListByPId(int p);

        /// <summary>
        /// 根据ID查退出方式资料
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetQuitOutById(int p, int? uid);

        /// <summary>
        /// 新增or更新退出方式项目
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult QuitOutAct(Data.Model.Zc.QuitOut m);

        /// <summary>
        /// 根据项目主键ID获取 项目商家ID列表
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetBusinessShopListById(int projectId);

        /// <summary>
        /// 批量插入商家
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult UpdateBusinessShopList(List<Data.Model.Zc.BusinessShop> list);

        /// <summary>
        /// 会员预访问项目列表
        /// </summary>
        /// <param name="where"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetBookProjectList(Expression<Func<Zc.BookProject, bool>> where, int pageIndex, int pageSize);

        /// <summary>
        /// 会员统计
        /// </summary>
        /// <param name="where"></param>
        /// <param name="sum"></param>
        /// <returns></returns>
        decimal GetBookProjectData(Expression<Func<Zc.BookProject, bool>> where, Expression<Func<Zc.BookProject, decimal>> sum);

        decimal GetProjectData(Expression<Func<Zc.ZCProjects, bool>> where, Expression<Func<Zc.ZCProjects, decimal>> sum);

        /// <summary>
        /// 更新一个预约项目
        /// </summary>
        /// <param name="id"></param>
        /// <param name="propertys"></param>
        /// <param name="isSave"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult UpdateBookProject(int id, List<UpdateProperty> propertys, bool isSave = true);

        /// <summary>
        /// 更新一个预约项目
        /// </summary>
        /// <param name="model"></param>
        /// <param name="isSave"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult UpdateBookProject(Zc.BookProject model, bool isSave = true);

        MeltaRo.P2P.Common.OperationResult AddBookProject(Zc.BookProject model, bool isSave = true);

        MeltaRo.P2P.Common.OperationResult DelBookProject(int id, bool isSave = true);

        MeltaRo.P2P.Common.OperationResult DelBookProject(IEnumerable<int> ids, bool isSave = true);

        MeltaRo.P2P.Common.OperationResult GetBookProjectById(int id);

        /// <summary>
        /// `Hot` defaults to true, and both values are passed to the base `GetCountNum`.
        /// </summary>
        int GetBookProjectCountNum(int Pid, bool Hot = true);

        /// <summary>
        /// 获取全部项目的红包列表
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pagesize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetBonusList(int pageIndex, int pagesize, string name);

        MeltaRo.P2P.Common.OperationResult GetBonusListByProjectId(int pId);

        /// <summary>
        /// 根据红包记录ID获取分发记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetBonusDetailListByBonusId(int id, int pageIndex, int pagesize);

        MeltaRo.P2P.Common.OperationResult GetBonusDetailListByBonusId(int id);

        /// <summary>
        /// 插入红包分发记录
        /// </summary>
        /// <param name="bonusDetail"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult AddBonusDetail(List<Data.Model.Zc.BonusDetail> bonusDetail);

        /// <summary>
        /// 插入一条红包记录
        /// </summary>
        /// <param name="bonus"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult AddBonus(Data.Model.Zc.Bonus bonus);

        /// <summary>
        /// 更新红包记录
        /// </summary>
        /// <param name="bonus"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult UpdateBonus(Data.Model.Zc.Bonus bonus);

        /// <summary>
        /// 根据红包ID获取记录
        /// </summary>
        /// <param name="bonusId"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetBonusById(int bonusId);

        /// <summary>
        /// 根据项目ID和年获取期数
        /// </summary>
        /// <param name="pId"></param>
        /// <param name="year"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetPeriodsByProjectIdAndYear(int pId, string year);

        MeltaRo.P2P.Common.OperationResult GetFinancialByProjectIdAndPeriodsId(int projectId, int periodsId);

        /// <summary>
        /// 查询订单列表
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pagesize"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetOrdersList(int pageIndex, int pagesize, string name);

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetOrdersList();

        /// <summary>
        /// 通过Id获取订单
        /// </summary>
        /// <param name="id">订单Id</param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetOrdersById(int id);

        /// <summary>
        /// 编辑订单信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult UpdateOrders(Data.Model.Zc.Orders model);

        /// <summary>
        /// 删除订单信息
        /// </summary>
        /// <param name="id">订单Id</param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult DeleteOrders(int id);

        /// <summary>
        /// Sets `ProjectStatus` only, under the fixed platform operator. The id is not checked for
        /// zero, so a missing project simply returns the lookup result.
        /// </summary>
        MeltaRo.P2P.Common.OperationResult UpdateProjectStatus(int id, int status);

        /// <summary>
        /// Overwrites `OpenShopPlanDays` with `days` as given. No range is checked here, so zero or
        /// a negative value is saved as is.
        /// </summary>
        MeltaRo.P2P.Common.OperationResult UpdateProjectShopPlan(int id, int days);

        /// <summary>
        /// 权限列表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetPowerList(int id, int size, string name);

        /// <summary>
        /// 获取权限
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetPowerById(int id);

        /// <summary>
        /// 删除权限
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult DeletePower(List<int> ids);

        MeltaRo.P2P.Common.OperationResult DeletePower(int id);

        /// <summary>
        /// 添加权限
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult InsertPower(Zc.ZCPower model);

        /// <summary>
        /// 修改权限
        /// </summary>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult UpdatePower(Zc.ZCPower model);

        /// <summary>
        /// Builds a fresh `ZCPower` containing only name, controller, action and URL. On update,
        /// any other column on the stored row receives that fresh entity's default values.
        /// `PowerUrl` must use the "/controller/action" form that `ValUserRolePower` matches
        /// against.
        /// </summary>
        MeltaRo.P2P.Common.OperationResult PowerSave(ZCPowerModel model);

        /// <summary>
        /// 角色列表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetRoleList(int id, int size, string name);

        /// <summary>
        /// 获取角色
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetRoleById(int id);

        /// <summary>
        /// 删除角色
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult DeleteRole(List<int> ids);

        MeltaRo.P2P.Common.OperationResult DeleteRole(int id);

        /// <summary>
        /// 添加角色
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult InsertRole(Admins.Role model);

        /// <summary>
        /// 修改角色
        /// </summary>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult UpdateRole(Admins.Role model);

        /// <summary>
        /// Builds a new `Role` from the form model. `AddDate` is set to the current time and
        /// `IsDeleted` to false on both insert and update, so an update also resets those two
        /// fields.
        /// </summary>
        MeltaRo.P2P.Common.OperationResult RoleSave(RolesModel model);

        /// <summary>
        /// 角色权限列表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetRolePowerList(int id, int size, string name);

        /// <summary>
        /// 获取角色权限
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetRolePowerById(int id);

        /// <summary>
        /// 删除角色权限
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult DeleteRolePower(List<int> ids);

        MeltaRo.P2P.Common.OperationResult DeleteRolePower(int id);

        /// <summary>
        /// 添加角色权限
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult InsertRolePower(Zc.ZCRolePower model);

        /// <summary>
        /// 修改角色权限
        /// </summary>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult UpdateRolePower(Zc.ZCRolePower model);

        /// <summary>
        /// `RoleId` and `PowerId` are copied as given. `ValUserRolePower` later splits `PowerId` on
        /// commas and parses each piece as an integer, so the value has to stay a comma-separated
        /// list of integers.
        /// </summary>
        MeltaRo.P2P.Common.OperationResult RolePowerSave(RolePowerModel model);

        /// <summary>
        /// 管理员角色列表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetUserAdminRoleList(int id, int size, string name);

        /// <summary>
        /// 获取管理员角色
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetUserAdminRoleById(int id);

        /// <summary>
        /// 删除管理员角色
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult DeleteUserAdminRole(List<int> ids);

        MeltaRo.P2P.Common.OperationResult DeleteUserAdminRole(int id);

        /// <summary>
        /// 添加管理员角色
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult InsertUserAdminRole(Zc.UserAdminRole model);

        /// <summary>
        /// 修改管理员角色
        /// </summary>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult UpdateUserAdminRole(Zc.UserAdminRole model);

        /// <summary>
        /// `RoleId` is copied as given. `ValUserRolePower` splits it on commas, so several roles
        /// can be stored in one row, e.g. "2,5".
        /// </summary>
        MeltaRo.P2P.Common.OperationResult UserAdminRoleSave(UserAdminRoleModel model);

        /// <summary>
        /// 管理员列表
        /// </summary>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetAdminList();

        /// <summary>
        /// 角色列表
        /// </summary>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetRoleList();

        /// <summary>
        /// 权限列表
        /// </summary>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetPowerList();

        /// <summary>
        /// 权限验证
        /// </summary>
        /// <param name="id">会员ID</param>
        /// <param name="controller">控制器</param>
        /// <param name="action">视图</param>
        /// <returns>true成功</returns>
        bool ValUserRolePower(int id, string controller, string action);

        /// <summary>
        /// 礼包列表
        /// </summary>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetGoodList(int id, int size, string name);

        MeltaRo.P2P.Common.OperationResult DeleteGoodList(List<int> ids);

        MeltaRo.P2P.Common.OperationResult DeleteGood(int id);

        /// <summary>
        /// The `Success` result created first is always replaced by the insert or update result,
        /// which decides the outcome. `Id &gt; 0` selects update.
        /// </summary>
        MeltaRo.P2P.Common.OperationResult InsertorUpdateGood(Zc.Goods model);

        MeltaRo.P2P.Common.OperationResult GetGoodById(int key);

        /// <summary>
        /// 获取类型列表
        /// </summary>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetGoodTypeList();

        /// <summary>
        /// 礼包类型列表
        /// </summary>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetGoodTypeList(int id, int size, string name);

        MeltaRo.P2P.Common.OperationResult GetGoodTypeById(int key);

        /// <summary>
        /// Same insert/update rule as goods: a positive `Id` updates the type, and anything else
        /// inserts it.
        /// </summary>
        MeltaRo.P2P.Common.OperationResult InsertorUpdateGoodType(Data.Model.Zc.GoodType model);

        MeltaRo.P2P.Common.OperationResult DeleteGoodTypeList(List<int> ids);

        MeltaRo.P2P.Common.OperationResult DeleteGoodType(int id);

        MeltaRo.P2P.Common.OperationResult GetFootPageList(int id, int size, string name);

        MeltaRo.P2P.Common.OperationResult DeleteFootPageList(List<int> ids);

        MeltaRo.P2P.Common.OperationResult DeleteFootPage(int id);

        MeltaRo.P2P.Common.OperationResult GetFootPageById(int key);

        /// <summary>
        /// Same insert/update rule for footer pages. The returned result always comes from the base
        /// call.
        /// </summary>
        MeltaRo.P2P.Common.OperationResult InsertorUpdateFootPage(Zc.FootPage model);

        /// <summary>
        /// 审核人
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult CheckAdminName(string name);

        /// <summary>
        /// 基数列表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetBaseNumberList(int id, int size);

        /// <summary>
        /// 获取基数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetBaseNumberById(int key);

        /// <summary>
        /// 修改基数
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult UpdateBaseNumber(Zc.SetIndexBaseNumber model);

        /// <summary>
        /// 获取数量
        /// </summary>
        MeltaRo.P2P.Common.OperationResult GetCount(string time, int status);

        /// <summary>
        /// 重置项目状态
        /// </summary>
        /// <param name="id">项目Id</param>
        /// <param name="type">类型 1：批准认筹 2：变回审核</param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult ResetProjectStatus(int id, int type);

        /// <summary>
        /// 根据项目状态查找项目
        /// </summary>
        /// <param name="projectStatus"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetZCProjectList(int projectStatus);

        /// <summary>
        /// 插入项目提交单数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult InsertCredential(Zc.Credential model);

        /// <summary>
        /// 根据项目Id获取项目提交单数据
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetCredentialByProjectId(int projectId);

        /// <summary>
        /// 根据状态查找ZCProject
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetProjectByStatus(int pageIndex, int pageSize, int status);

        /// <summary>
        /// 查看项目路演详情
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetProjectDetailById(int pid);

        MeltaRo.P2P.Common.OperationResult GetUserRoleName(int id);

        /// <summary>
        /// The defaults 3 and 4 are passed to the base as `preheatStatus` and `preheatedStatus`
        /// unless the caller supplies other values.
        /// </summary>
        MeltaRo.P2P.Common.OperationResult GetZCProjectsList(int pageIndex, int pagesize, string name, int preheatStatus = 3, int preheatedStatus = 4);

        /// <summary>
        /// This overload accepts an explicit list of statuses; the base method does the filtering
        /// on that list.
        /// </summary>
        MeltaRo.P2P.Common.OperationResult GetZCProjectsList(int pageIndex, int pagesize, string name, List<int> statusList);

        /// <summary>
        /// 项目明星
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetProjectStarByProjectId(int id);

        /// <summary>
        /// 项目明星列表
        /// </summary>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetProjectStarList(int pageIndex, int pageSize);

        /// <summary>
        /// 项目明星列表
        /// </summary>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetProjectStarList();

        /// <summary>
        /// The defaults give page 1 with 10 rows and no name filter.
        /// </summary>
        MeltaRo.P2P.Common.OperationResult GetSalesList(int projectId, int pageIndex = 1, int pageSize = 10, string name = "");

        /// <summary>
        /// 根据ID获取Sales数据
        /// </summary>
        MeltaRo.P2P.Common.OperationResult GetSalesById(int id);

        /// <summary>
        /// 更新Sales数据
        /// </summary>
        MeltaRo.P2P.Common.OperationResult UpdateSales(Zc.Sales sales);

        /// <summary>
        /// 新增Sales数据
        /// </summary>
        MeltaRo.P2P.Common.OperationResult AddSales(Zc.Sales sales);

        /// <summary>
        /// 根据ID删除Sales数据
        /// </summary>
        MeltaRo.P2P.Common.OperationResult DeleteSales(int id);

        /// <summary>
        /// 添加标记记录
        /// </summary>
        /// <param name="termLoansRecord"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult AddTermLoansRecord(Zc.TermLoansRecord termLoansRecord);

        MeltaRo.P2P.Common.OperationResult GetTermLoansRecordList(int projectId, int pageIndex = 1, int pageSize = 10, string name = "");

        MeltaRo.P2P.Common.OperationResult GetTermLoansRecordById(int id);

        MeltaRo.P2P.Common.OperationResult UpdateTermLoansRecord(Zc.TermLoansRecord termLoansRecord);

        /// <summary>
        /// 根据项目ID获取记录
        /// </summary>
        /// <param name="pId"></param>
        /// <returns></returns>
        MeltaRo.P2P.Common.OperationResult GetTermLoansRecordByProjectId(int pId);

        MeltaRo.P2P.Common.OperationResult GetProjectListByIds(List<int> ids);

        /// <summary>
        /// Ids are nullable here and `status` defaults to 0; both go to the base query as given.
        /// </summary>
        MeltaRo.P2P.Common.OperationResult GetProjectListByIdsAndStatus(List<int?> ids, int status = 0);

        MeltaRo.P2P.Common.OperationResult GetBonusByProjectIds(List<int?> ids);

        MeltaRo.P2P.Common.OperationResult GetBonusDetailsByBonusIdAndUserName(List<int> bIds, string username);

        MeltaRo.P2P.Common.OperationResult GetBonusByProjectId(int pId);

        MeltaRo.P2P.Common.OperationResult GetBonusDetailsByBonusId(List<int?> bonusIds);

        MeltaRo.P2P.Common.OperationResult GetProductCount();
    }
}
