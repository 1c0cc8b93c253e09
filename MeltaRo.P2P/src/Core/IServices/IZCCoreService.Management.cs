using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Web;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Core.Services;
using MeltaRo.P2P.Data.Model;
using MeltaRo.P2P.Data.Model.Acc;
using MeltaRo.P2P.Data.Model.Admins;
using MeltaRo.P2P.Data.Model.Commons;
using MeltaRo.P2P.Data.Model.Deposits;
using MeltaRo.P2P.Data.Model.Enum;
using MeltaRo.P2P.Data.Model.Explore;
using MeltaRo.P2P.Data.Model.FrontCommon;
using MeltaRo.P2P.Data.Model.News;
using MeltaRo.P2P.Data.Model.P2p;
using MeltaRo.P2P.Data.Model.Pft;
using MeltaRo.P2P.Data.Model.UIs;
using MeltaRo.P2P.Data.Model.User;
using MeltaRo.P2P.Data.Model.Zc;
using MeltaRo.P2P.Site.Models;
using MeltaRo.P2P.Site.Models.Account;
using MeltaRo.P2P.Site.Models.Payment;
using Webdiyer.WebControls.Mvc;

namespace MeltaRo.P2P.Core.IServices
{
    public partial interface IZCCoreService
    {
        /// <summary>
        /// Looks up one shop by primary key. Both a missing row and an exception give the same
        /// NullReference result, so callers cannot tell them apart. The exception is only written
        /// at debug level.
        /// </summary>
        OperationResult GetBusinessShopById(int key);

        /// <summary>
        /// Lists shops a page at a time, newest Id first. A null or empty name means no filter.
        /// Otherwise a shop matches if the text appears in its address or its name.
        /// </summary>
        OperationResult GetBusinessShopList(int page, int pagesize, string name);

        /// <summary>
        /// Inserts several shops in one call and then always writes one operation log entry,
        /// whether the insert succeeds or fails. If the insert itself throws, the exception leaves
        /// the method and no log entry is written.
        /// </summary>
        OperationResult InsertBusinessShop(List<BusinessShop> models, OperationInfo operation);

        /// <summary>
        /// Single-shop form of the insert. It follows the same rules: the log entry is written
        /// after the insert and in both outcomes, and a zero count is treated as failure.
        /// </summary>
        OperationResult InsertBusinessShop(BusinessShop model, OperationInfo operation);

        /// <summary>
        /// Updates one shop and records the outcome in the operation log. A count of zero, for
        /// example when no row matched, returns Error but is still logged.
        /// </summary>
        OperationResult UpdateBusinessShop(BusinessShop model, OperationInfo operation);

        /// <summary>
        /// 更新BusinessShop
        /// </summary>
        /// <param name="id"></param>
        /// <param name="propertys"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        OperationResult UpdateBusinessShop(int id, List<UpdateProperty> propertys, OperationInfo operation);

        /// <summary>
        /// 删除BusinessShop
        /// </summary>
        /// <param name="model"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        OperationResult DeleteBusinessShop(BusinessShop model, OperationInfo operation);

        /// <summary>
        /// 删除BusinessShop(根据主键删除)
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        OperationResult DeleteBusinessShop(List<int> ids, OperationInfo operation);

        /// <summary>
        /// 删除BusinessShop(根据主键删除)
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult DeleteBusinessShop(int Id);

        /// <summary>
        ///  根据ID获取拟开店信息
        /// </summary>
        /// <param name="key">主键</param>
        /// <returns></returns>
        OperationResult GetOpenShopPlanById(int key);

        /// <summary>
        /// 根据projectid和UserId获取拟开店
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uid"></param>
        /// <returns></returns>
        OperationResult GetOpenShopByPId(int key, int? uid);

        /// <summary>
        /// 根据pid获取拟开店
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        OperationResult GetOpenShopPlanByPId(int key);

        /// <summary>
        /// 插入拟开店信息
        /// </summary>
        /// <param name="model">插入的数据实体</param>
        /// <param name="operation">插入数据的管理员</param>
        /// <returns></returns>
        OperationResult InsertOpenShopPlan(OpenShopPlan model, OperationInfo operation);

        /// <summary>
        ///  更新拟开店信息
        /// </summary>
        /// <param name="model">更新的数据实体</param>
        /// <param name="operation">更新数据的管理员</param>
        /// <returns></returns>
        OperationResult UpdateOpenShopPlan(OpenShopPlan model, OperationInfo operation);

        /// <summary>
        /// 更新拟开店
        /// </summary>
        /// <param name="id"></param>
        /// <param name="propertys"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        OperationResult UpdateOpenShopPlan(int id, List<UpdateProperty> propertys, OperationInfo operation);

        /// <summary>
        /// 删除拟开店信息
        /// </summary>
        /// <param name="model">删除的数据实体</param>
        /// <param name="operation">删除数据的管理员</param>
        /// <returns></returns>
        OperationResult DeleteOpenShopPlan(OpenShopPlan model, OperationInfo operation);

        /// <summary>
        /// 删除拟开店信息
        /// </summary>
        /// <param name="id">根据主键删除拟开店数据</param>
        /// <param name="operation">删除数据的管理员</param>
        /// <returns></returns>
        OperationResult DeleteOpenShopPlan(List<int> ids, OperationInfo operation);

        /// <summary>
        /// 获取拟开店分页列表
        /// </summary>
        /// <param name="id">分页的id</param>
        /// <param name="size">分页的数量</param>
        /// <returns></returns>
        OperationResult GetOpenShopPlanList(int id, int size, string name);

        /// <summary>
        ///  根据ID获取ZCIndustry
        /// </summary>
        /// <param name="key">主键</param>
        /// <returns></returns>
        OperationResult GetZCIndustryById(int key);

        /// <summary>
        ///  转化行业编号为行业名称
        /// </summary>
        /// <param name="key">行业编号</param>
        /// <returns></returns>
        string GetZCIndustryName(int? key);

        /// <summary>
        /// 插入ZCIndustry
        /// </summary>
        /// <param name="model">插入的数据实体</param>
        /// <param name="operation">插入数据的管理员</param>
        /// <returns></returns>
        OperationResult InsertZCIndustry(ZCIndustry model, OperationInfo operation);

        /// <summary>
        ///  更新ZCIndustry
        /// </summary>
        /// <param name="model">更新的数据实体</param>
        /// <param name="operation">更新数据的管理员</param>
        /// <returns></returns>
        OperationResult UpdateZCIndustry(ZCIndustry model, OperationInfo operation);

        /// <summary>
        /// 更新ZCIndustry
        /// </summary>
        /// <param name="id"></param>
        /// <param name="propertys"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        OperationResult UpdateZCIndustry(int id, List<UpdateProperty> propertys, OperationInfo operation);

        /// <summary>
        /// 删除ZCIndustry
        /// </summary>
        /// <param name="model">删除的数据实体</param>
        /// <param name="operation">删除数据的管理员</param>
        /// <returns></returns>
        OperationResult DeleteZCIndustry(ZCIndustry model, OperationInfo operation);

        /// <summary>
        /// 删除项目类型信息
        /// </summary>
        /// <param name="id">根据主键删除行业数据</param>
        /// <param name="operation">删除数据的管理员</param>
        /// <returns></returns>
        OperationResult DeleteZCIndustry(List<int> ids, OperationInfo operation);

        OperationResult DeleteZCIndustry(int id);

        /// <summary>
        /// 判断是否有子节点
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        bool IsExistChild(int id);

        /// <summary>
        /// 行业类型列表
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult GetZCIndustryList(int id);

        /// <summary>
        /// 行业类型列表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="size"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        OperationResult GetZCIndustryList(int id, int size, string name);

        /// <summary>
        /// 行业类型列表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="size"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        OperationResult GetFatherZCIndustryList(int id, int size, string name, int pid);

        /// <summary>
        /// 按Key得到退出回购表
        /// </summary>
        /// <param name="key">主键</param>
        /// <returns>退出回购</returns>
        OperationResult GetQuitOutById(int key);

        /// <summary>
        /// 插入一条退出回购记录
        /// </summary>
        /// <param name="model">退出回购</param>
        /// <param name="operation">操作人</param>
        /// <returns>指定操作的结果</returns>
        OperationResult InsertQuitOut(QuitOut model, OperationInfo operation);

        /// <summary>
        /// 更新一条退出回购数据
        /// </summary>
        /// <param name="model">退出回购</param>
        /// <param name="operation">操作人</param>
        /// <returns>指定操作的结果</returns>
        OperationResult UpdateQuitOut(QuitOut model, OperationInfo operation);

        /// <summary>
        /// 更新一条退出回购数据
        /// </summary>
        /// <param name="id">退出回购id</param>
        /// <param name="propertys">更新列</param>
        /// <param name="operation">操作人</param>
        /// <returns>指定操作的结果</returns>
        OperationResult UpdateQuitOut(int id, List<UpdateProperty> propertys, OperationInfo operation);

        /// <summary>
        /// 删除退出回购
        /// </summary>
        /// <param name="model">退出回购</param>
        /// <param name="operation">操作人</param>
        /// <returns>指定操作的结果</returns>
        OperationResult DeleteQuitOut(QuitOut model, OperationInfo operation);

        /// <summary>
        /// 批量删除退出回购
        /// </summary>
        /// <param name="ids">批量主键</param>
        /// <param name="operation">操作人</param>
        /// <returns>指定操作的结果</returns>
        OperationResult DeleteQuitOut(List<int> ids, OperationInfo operation);

        /// <summary>
        /// 退出回购列表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="size"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        OperationResult GetQuitOutList(int id, int size, string name);

        /// <summary>
        /// pageIndex is passed straight to MvcPager's ToPagedList, which uses it as the page
        /// number. pagesize is the number of rows per page.
        /// </summary>
        OperationResult GetZCProjectsList(int pageIndex, int pagesize, string name);

        /// <summary>
        /// Callers get Success with all rows, or NoChanged if the query throws.
        /// </summary>
        OperationResult GetZCProjectsList();

        /// <summary>
        /// Lists projects whose ProjectCheckStatus is exactly 4. The search term matches ProjectName
        /// only, not the description.
        /// </summary>
        OperationResult GetFirstCheckFailZCProjectsList(int pageIndex, int pagesize, string name);

        /// <summary>
        /// Lists projects whose ProjectCheckStatus is exactly 0. The paging and search rules are the
        /// same as in the other lists.
        /// </summary>
        OperationResult GetNoFirstCheckZCProjectsList(int pageIndex, int pagesize, string name);

        /// <summary>
        /// Lists projects whose ProjectCheckStatus is exactly 2, newest AddTime first.
        /// </summary>
        OperationResult GetNoTwoCheckZCProjectsList(int pageIndex, int pagesize, string name);

        /// <summary>
        /// This list filters on ProjectStatus, not ProjectCheckStatus. It includes only projects
        /// whose ProjectStatus is exactly 4.
        /// </summary>
        OperationResult GetManbiaoCheckZCProjectsList(int pageIndex, int pagesize, string name);

        /// <summary>
        /// Lists projects whose ProjectStatus is exactly 5. Searching matches ProjectName only.
        /// </summary>
        OperationResult GetManbiaoCheckFailZCProjectsList(int pageIndex, int pagesize, string name);

        /// <summary>
        /// Lists projects with ProjectStatus -2 and Category 0, newest AddTime first, one page at a
        /// time.
        /// </summary>
        OperationResult GetFailZCProjectList(int pageIndex, int pagesize, string name);

        OperationResult GetZCProjectingList(int pageIndex, int pagesize, string name);

        OperationResult GetZCProjectedList(int pageIndex, int pagesize, string name);

        OperationResult GetZCProjectList(int pageIndex, int pagesize, string name);

        OperationResult GetPreZCProjectList(int pageIndex, int pagesize, string name);

        OperationResult GetZCProjectList(int projectStatus);

        /// <summary>
        /// 查询审核未通过的项目列表
        /// </summary>
        OperationResult GetCheckEndZCProjectList(int pageIndex, int pagesize, string name);

        /// <summary>
        /// 获取所有未投标的项目.
        /// </summary>
        /// <param name="name">指定名称的项目<可为空></param>
        OperationResult GetNoCheckZCProjectsList(int pageIndex, int pagesize, string name);

        /// <summary>
        /// 获取所有成功的项目.
        /// </summary>
        /// <param name="name">指定名称的项目<可为空></param>
        OperationResult GetSuccessZCProjectsList(int pageIndex, int pagesize, string name);

        /// <summary>
        /// Id取得
        /// </summary>
        /// <param name="key">Id</param>
        OperationResult GetZCProjectsById(int key);

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="model">实体对象</param>
        /// <param name="operation">操作人信息</param>
        OperationResult InsertZCProjects(ZCProjects model, OperationInfo operation);

        /// <summary>
        /// 属性更新<推荐使用>
        /// </summary>
        /// <param name="id">实体ID</param>
        /// <param name="propertys">属性列表</param>
        /// <param name="operation">操作人信息</param>
        OperationResult UpdateZCProjects(int id, List<UpdateProperty> propertys, OperationInfo operation);

        /// <summary>
        /// 完全更新<不推荐>
        /// </summary>
        /// <param name="model">实体对象</param>
        /// <param name="operation">操作人信息</param>
        OperationResult UpdateZCProjects(ZCProjects model, OperationInfo operation);

        /// <summary>
        /// 获取所有
        /// </summary>
        IList<ZCProjects> GelAllZCProjects();

        /// <summary>
        /// 删除ID
        /// </summary>
        OperationResult DeleteZCProjects(int Id);

        /// <summary>
        /// 批量删除
        /// </summary>
        OperationResult DeleteZCProjects(List<int> ids, OperationInfo operation);

        /// <summary>
        /// 项目评论列表
        /// </summary>
        OperationResult GetProjectCommentList(int pageIndex, int pageSize, string name, int status);

        /// <summary>
        /// 删除项目评论
        /// </summary>
        OperationResult CommentDelete(ProjectComment model);

        /// <summary>
        /// 评论
        /// </summary>
        OperationResult UpdateComment(int id, List<UpdateProperty> propertys, OperationInfo operation);

        /// <summary>
        /// No try/catch here, so a repository exception reaches the caller; the overload taking id
        /// and properties catches it and turns it into Error.
        /// </summary>
        OperationResult UpdateComment(ProjectComment model, OperationInfo operation);

        OperationResult GetCommentById(int id);

        bool DeleteComment(List<int> keys);

        OperationResult GetZCProjectYieldById(int key);

        OperationResult GetQuitOutListByPId(int key);

        OperationResult GetQuitOutByPId(int key, int? uid);

        OperationResult GetBusinessShopListById(int projectId);

        OperationResult UpdateBusinessShopList(List<BusinessShop> list, OperationInfo operation);

        OperationResult UpdateProjectStatus(ZCProjects model, OperationInfo operation);

        OperationResult GetPowerList(int id, int size, string name);

        OperationResult GetPowerById(int id);

        OperationResult DeletePower(List<int> ids);

        OperationResult DeletePower(int id);

        /// <summary>
        /// As with UpdatePower, repository exceptions are not caught here and go straight to the
        /// caller.
        /// </summary>
        OperationResult InsertPower(ZCPower model);

        OperationResult UpdatePower(ZCPower model);

        /// <summary>
        /// Pages of roles, newest first. An empty or null name lists every role with a positive Id,
        /// ordered by Id; any other name keeps roles whose Name contains it, ordered by AddDate.
        /// The two branches therefore sort on different keys.
        /// </summary>
        OperationResult GetRoleList(int id, int size, string name);

        /// <summary>
        /// 获取角色by id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult GetRoleById(int id);

        /// <summary>
        ///  删除多个角色
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        OperationResult DeleteRole(List<int> ids);

        /// <summary>
        ///  删除一个角色
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult DeleteRole(int id);

        /// <summary>
        /// 添加角色
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult InsertRole(Data.Model.Admins.Role model);

        /// <summary>
        /// 更新角色
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult UpdateRole(Data.Model.Admins.Role model);

        /// <summary>
        /// Same paging contract as GetRoleList. The name filter is matched against RoleId with
        /// Contains, so it does a substring search on the role key, and filtered results are
        /// ordered by AddTime instead of Id.
        /// </summary>
        OperationResult GetRolePowerList(int id, int size, string name);

        /// <summary>
        /// 获取权限by id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult GetRolePowerById(int id);

        /// <summary>
        /// 获取权限by roleid
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult GetRolePowerByRoleId(string id);

        /// <summary>
        ///  删除多个权限
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        OperationResult DeleteRolePower(List<int> ids);

        /// <summary>
        ///  删除一个权限
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult DeleteRolePower(int id);

        /// <summary>
        /// 添加权限
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult InsertRolePower(Data.Model.Zc.ZCRolePower model);

        /// <summary>
        /// 更新权限
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult UpdateRolePower(Data.Model.Zc.ZCRolePower model);

        /// <summary>
        /// Pages user-to-role links with id as the page index. With a name, RoleId is filtered by
        /// substring and sorted by AddTime; without one, all positive Ids are sorted by Id.
        /// </summary>
        OperationResult GetUserAdminRoleList(int id, int size, string name);

        /// <summary>
        /// 根据id获取用户管理员角色表数据
        /// </summary>
        /// <param name="id">用户管理员角色表主键</param>
        /// <returns>根据主键返回数据</returns>
        OperationResult GetUserAdminRoleById(int id);

        /// <summary>
        /// 通过userid获取管理员角色
        /// </summary>
        OperationResult GetUserAdminRoleByUserId(int id);

        /// <summary>
        /// 根据主键批量删除用户管理员角色表对象
        /// </summary>
        /// <param name="ids">用户管理员角色表主键</param>
        /// <returns>删除操作执行的结果</returns>
        OperationResult DeleteUserAdminRole(List<int> ids);

        /// <summary>
        /// 根据主键删除一个用户管理员角色表对象
        /// </summary>
        /// <param name="id">用户管理员角色表主键</param>
        /// <returns>删除操作执行的结果</returns>
        OperationResult DeleteUserAdminRole(int id);

        /// <summary>
        /// 业务逻辑插入用户管理员角色表对象
        /// </summary>
        /// <param name="model">用户管理员角色表表实体</param>
        /// <returns>执行结果</returns>
        OperationResult InsertUserAdminRole(UserAdminRole model);

        /// <summary>
        /// 根据主键更新用户管理员角色表对象
        /// </summary>
        /// <param name="model">用户管理员角色表实体</param>
        /// <returns>更新操作执行的结果</returns>
        OperationResult UpdateUserAdminRole(UserAdminRole model);

        OperationResult GetAdminList();

        OperationResult GetRoleList();

        /// <summary>
        /// 得到后台权限
        /// </summary>
        OperationResult GetPowerList();

        /// <summary>
        /// 得到礼品列表
        /// </summary>
        OperationResult GetGoodList(int id, int size, string name);

        /// <summary>
        /// 批量删除礼品列表
        /// </summary>
        OperationResult DeleteGoodList(List<int> ids);

        /// <summary>
        /// 删除礼品列表
        /// </summary>
        OperationResult DeleteGood(int id);

        /// <summary>
        /// 业务逻辑插入礼品对象
        /// </summary>
        /// <param name="model">礼品实体</param>
        /// <returns>执行结果</returns>
        OperationResult InsertGood(Goods model);

        /// <summary>
        /// 更新礼品列表
        /// </summary>
        /// <param name="model">礼品实体</param>
        /// <returns>更新操作执行的结果</returns>
        OperationResult UpdateGood(Goods model);

        /// <summary>
        /// 获取礼品列表
        /// </summary>
        /// <param name="key">礼品主键</param>
        /// <returns>根据主键返回礼品的实体对象</returns>
        OperationResult GetGoodById(int key);

        /// <summary>
        /// 得到礼品类型列表
        /// </summary>
        OperationResult GetGoodTypeList();

        /// <summary>
        /// 得到礼品类型列表
        /// </summary>
        OperationResult GetGoodTypeList(int id, int size, string name);

        /// <summary>
        /// 得到商品类型
        /// </summary>
        /// <param name="key">礼品类型主键</param>
        /// <returns>根据主键返回礼品类型的实体对象</returns>
        OperationResult GetGoodTypeById(int key);

        /// <summary>
        /// 业务逻辑插入礼品类型对象
        /// </summary>
        /// <param name="model">礼品类型实体</param>
        /// <returns>执行结果</returns>
        OperationResult InsertGoodType(GoodType model);

        /// <summary>
        /// 更新礼品类型
        /// </summary>
        /// <param name="model">礼品类型实体</param>
        /// <returns>更新操作执行的结果</returns>
        OperationResult UpdateGoodType(GoodType model);

        /// <summary>
        /// 批量删除礼品类型
        /// </summary>
        OperationResult DeleteGoodTypeList(List<int> ids);

        /// <summary>
        /// 删除礼品类型
        /// </summary>
        OperationResult DeleteGoodType(int id);

        OperationResult GetFootPageList(int id, int size, string name);

        OperationResult DeleteFootPageList(List<int> ids);

        OperationResult DeleteFootPage(int id);

        OperationResult GetFootPageById(int key);

        OperationResult InsertFootPage(FootPage model);

        OperationResult UpdateFootPage(FootPage model);

        OperationResult CheckAdminName(string name);

        OperationResult GetBaseNumberList(int id, int size);

        OperationResult GetBaseNumberById(int key);

        OperationResult UpdateBaseNumber(SetIndexBaseNumber model);

        /// <summary>
        /// 根据时间和类型统计项目数
        /// </summary>
        OperationResult GetCount(string time, int status);

        /// <summary>
        /// 审核项目类型
        /// </summary>
        /// <param name="id">项目id</param>
        /// <param name="type">审核类型</param>
        OperationResult ResetProjectStatus(int id, int type);

        OperationResult GetBookProjectList(Expression<Func<BookProject, bool>> @where, int pageIndex, int pageSize);

        decimal GetBookProjectData(Expression<Func<BookProject, bool>> @where, Expression<Func<BookProject, decimal>> sum);

        decimal GetProjectData(Expression<Func<ZCProjects, bool>> @where, Expression<Func<ZCProjects, decimal>> sum);

        OperationResult UpdateBookProject(int id, List<UpdateProperty> propertys, bool isSave = true);

        OperationResult UpdateBookProject(BookProject model, bool isSave = true);

        OperationResult AddBookProject(BookProject model, bool isSave = true);

        OperationResult DelBookProject(int id, bool isSave = true);

        OperationResult DelBookProject(IEnumerable<int> ids, bool isSave = true);

        /// <summary>
        /// 根据id获取预约对象信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult GetBookProjectById(int id);

        /// <summary>
        /// 根据项目id获取预约或者支持的总计
        /// </summary>
        /// <param name="Pid"></param>
        /// <returns></returns>
        int GetCountNum(int Pid, bool Hot = true);

        OperationResult InsertCredential(Credential model);

        /// <summary>
        /// 根据项目id获取对应授信信息
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        OperationResult GetCredentialByProjectId(int projectId);

        OperationResult GetProjectByStatus(int pageIndex, int pagesize, int status);

        /// <summary>
        /// 根据项目id获取对应众筹信息
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        OperationResult GetProjectDetailById(int pid);

        OperationResult GetUserRoleName(int id);

        /// <summary>
        /// 根据条件检索查询
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        OperationResult GetZCProjectsList(int pageIndex, int pagesize, string name, int preheatStatus=3, int preheatedStatus=4);

        /// <summary>
        /// 根据条件检索查询
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        OperationResult GetZCProjectsList(int pageIndex, int pagesize, string name, List<int> statusList);

        /// <summary>
        /// 根据条件检索查询
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        OperationResult GetBonusList(int pageIndex, int pagesize, string name);

        /// <summary>
        /// 根据项目ID返回红包列表
        /// </summary>
        /// <param name="pId"></param>
        /// <returns></returns>
        OperationResult GetBonusListByProjectId(int pId);

        /// <summary>
        /// 根据红包明细ID返回明细列表（显示"倒计时结束--已过期"）
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult GetBonusDetailListByBonusId(int id, int pageIndex, int pagesize);

        /// <summary>
        /// 根据红包明细ID返回明细列表
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult GetBonusDetailListByBonusId(int id);

        /// <summary>
        /// 添加分红项目详情
        /// </summary>
        /// <param name="bonusDetail"></param>
        /// <returns></returns>
        OperationResult AddBonusDetail(List<BonusDetail> bonusDetail);

        /// <summary>
        /// 添加项目分红
        /// </summary>
        /// <param name="bonus"></param>
        /// <returns></returns>
        OperationResult AddBonus(Bonus bonus);

        /// <summary>
        /// 修改项目分红
        /// </summary>
        /// <param name="bonus"></param>
        /// <returns></returns>
        OperationResult UpdateBonus(Bonus bonus);

        /// <summary>
        /// 根据ID查询分红
        /// </summary>
        /// <returns></returns>
        OperationResult GetBonusById(int bonusId);

        /// <summary>
        /// 根据项目id获得是第几期的分红
        /// </summary>
        /// <param name="pId"></param>
        /// <returns></returns>
        OperationResult GetPeriodsByProjectIdAndYear(int pId, string year);

        /// <summary>
        /// 添加财务报表
        /// </summary>
        /// <param name="financialStatement"></param>
        /// <returns></returns>
        OperationResult AddFinancialStatement(FinancialStatement financialStatement);

        /// <summary>
        /// 获得project项目某期的财务报表
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="periodsId"></param>
        /// <returns></returns>
        OperationResult GetFinancialByProjectIdAndPeriodsId(int projectId, int periodsId);

        /// <summary>
        /// 获得项目的分红（所有期数）
        /// </summary>
        /// <param name="pId"></param>
        /// <returns></returns>
        OperationResult GetBonusByProjectId(int pId);

        /// <summary>
        /// 根据bonus表的id去查询，返回bonusDetail项目分红所有条目
        /// </summary>
        /// <param name="bonusIds"></param>
        /// <returns></returns>
        OperationResult GetBonusDetailsByBonusId(List<int?> bonusIds);

        /// <summary>
        /// 根据项目ID查询星级
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        OperationResult GetProjectStarByProjectId(int pid);

        /// <summary>
        /// 获取项目星级列表（带分页）
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        OperationResult GetProjectStarList(int pageIndex, int pageSize);

        /// <summary>
        /// 获取项目星级列表（不带分页）
        /// </summary>
        /// <returns></returns>
        OperationResult GetProjectStarList();

        OperationResult GetOrdersList(int pageIndex, int pageSize, string name);

        OperationResult GetOrdersById(int id);

        OperationResult UpdateOrders(Orders o);

        OperationResult DeleteOrders(int id);

        OperationResult GetOrdersList();

        /// <summary>
        /// 根据项目ID获取销售情况（带分页）
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        OperationResult GetSalesList(int projectId, int pageIndex = 1, int pageSize = 10, string name = "");

        /// <summary>
        /// 根据ID查询销售情况
        /// </summary>
        /// <returns></returns>
        OperationResult GetSalesById(int id);

        /// <summary>
        /// 修改销售情况
        /// </summary>
        /// <param name="sales"></param>
        /// <returns></returns>
        OperationResult UpdateSales(Sales sales);
    }
}
