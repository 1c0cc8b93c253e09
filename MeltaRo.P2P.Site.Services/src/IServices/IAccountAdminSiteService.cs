using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Core.Services;
using MeltaRo.P2P.Data.Model.Admins;
using MeltaRo.P2P.Site.Models.Background;
using MeltaRo.P2P.Site.Models.Background.Account;

namespace MeltaRo.P2P.Site.IServices
{
    public interface IAccountAdminSiteService
    {
        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="model">登录模型</param>
        /// <returns>返回操作结果</returns>
        OperationResult Login(LoginModel model);

        OperationResult UpdatePwd(ChangePasswrodModel m);

        /// <summary>
        /// 获取操作日志基表
        /// </summary>
        /// <returns></returns>
        OperationResult GetAllOperationList();

        /// <summary>
        /// 获取操作日志
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <param name="catalog"></param>
        /// <returns></returns>
        OperationResult GetOperationLogs(int pageIndex, int pageSize, string name, int catalog);

        /// <summary>
        /// 获取操作日项的详情
        /// </summary>
        /// <param name="id">id</param>
        /// <returns></returns>
        OperationResult GetOperationLogItemById(Guid id);

        /// <summary>
        /// 获取所有角色列表
        /// </summary>
        /// <returns></returns>
        OperationResult GetAllRoleList(int page, int pagesize);

        /// <summary>
        /// 获取所有管理员列表
        /// </summary>
        /// <returns></returns>
        OperationResult GetAllAdminList();

        /// <summary>
        /// 获取Module模块实体
        /// </summary>
        /// <param name="id">模块id</param>
        /// <returns></returns>
        OperationResult GetModuleItemById(int id);

        /// <summary>
        /// Module模块分页
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        OperationResult GetModules(int pageIndex, int pageSize, string name);

        /// <summary>
        /// 获得所有的父模块
        /// </summary>
        /// <returns></returns>
        OperationResult GetModules();

        /// <summary>
        /// 获得下级模块
        /// </summary>
        /// <param name="parentid"></param>
        /// <returns></returns>
        OperationResult GetmodeulesAct(int parentid);

        /// <summary>
        /// 添加/编辑Module模块
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult ModuleAct(ModuleModel model);

        /// <summary>
        /// 激活/禁用所选模块
        /// </summary>
        /// <param name="keys">模块id列表</param>
        /// <param name="isenbale">激活或禁用</param>
        /// <returns></returns>
        OperationResult ModuleActivate(List<int> keys, bool isenbale);

        /// <summary>
        /// 激活/禁用所选模块
        /// </summary>
        /// <param name="key">模块id</param>
        /// <param name="isenbale">激活或禁用</param>
        /// <returns></returns>
        OperationResult ModuleActivate(int key, bool isenbale);

        /// <summary>
        /// 删除所选模块
        /// </summary>
        /// <param name="key">模块id</param>
        /// <returns></returns>
        OperationResult DeleteModule(int key);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="keys">模块id列表</param>
        /// <returns></returns>
        OperationResult DeleteModule(List<int> keys);

        /// <summary>
        /// 根据用户编号、是否记住密码状态设置登录状态
        /// </summary>
        /// <param name="memberId">用户编号</param>
        /// <param name="IsRember">是否记住登录</param>
        /// <param name="member">管理员实体</param>
        void SetLogin(int memberId, bool IsRember = false, Admin member = null);

        /// <summary>
        /// 根据管理员ID获取管理员信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult GetAdmin(int id);

        /// <summary>
        /// 根据管理员ID查询管理员名字
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        string GetAdminNameById(int id);

        /// <summary>
        /// 获取管理员分页列表
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        OperationResult GetAdmins(int pageIndex, int pageSize, string name);

        /// <summary>
        /// 添加/编辑管理员
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult AdminAct(AdminModel model);

        /// <summary>
        /// 激活/禁用所选管理员
        /// </summary>
        /// <param name="keys">管理员id列表</param>
        /// <param name="isenbale">激活或禁用</param>
        /// <returns></returns>
        OperationResult AdminActivate(List<int> keys, bool isenbale);

        /// <summary>
        /// 激活/禁用所选管理员
        /// </summary>
        /// <param name="key">管理员id</param>
        /// <param name="isenbale">激活或禁用</param>
        /// <returns></returns>
        OperationResult AdminActivate(int key, bool isenbale);

        /// <summary>
        /// 删除所选管理员
        /// </summary>
        /// <param name="key">管理员id</param>
        /// <returns></returns>
        OperationResult DeleteAdmin(int key);

        /// <summary>
        /// 删除所选管理员
        /// </summary>
        /// <param name="keys">管理员id列表</param>
        /// <returns></returns>
        OperationResult DeleteAdmin(List<int> keys);

        /// <summary>
        /// 验证码验证
        /// </summary>
        /// <param name="model">验证码Model</param>
        /// <returns></returns>
        OperationResult ValidateCode(ValidateCodeModel model);
    }
}
