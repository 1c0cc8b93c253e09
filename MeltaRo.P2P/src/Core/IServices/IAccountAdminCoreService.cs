using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Common.MyEnum;
using MeltaRo.P2P.Data.Model;
using MeltaRo.P2P.Data.Model.Admins;
using MeltaRo.P2P.Site.Models.Background.Account;
using Webdiyer.WebControls.Mvc;

namespace MeltaRo.P2P.Core.IServices
{
    public interface IAccountAdminCoreService
    {
        /// <summary>
        ///  管理员登陆
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult Login(Admin model, OperationInfo operation);

        /// <summary>
        ///插入管理员
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult InsertAdmin(Admin model, OperationInfo operation = null);

        /// <summary>
        /// 根据实体Id获管理员
        /// </summary>
        /// <param name="key">实体Id</param>
        /// <returns></returns>
        OperationResult GetAdminById(int key);

        /// <summary>
        /// 根据管理员ID获取昵称
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        string GetAdminNameByKey(int key);

        OperationResult InsertAdmin(List<Admin> models, OperationInfo operation);

        /// <summary>
        /// 管理员查询
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        OperationResult GetAdminList(int page, int pagesize, string name);

        /// <summary>
        /// 管理员更改密码
        /// </summary>
        /// <param name="item"></param>
        /// <param name="operation"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult UpdatePassword(ChangePasswrodModel item, OperationInfo operation, int id);

        /// <summary>
        /// 管理员更改
        /// </summary>
        /// <param name="model"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        OperationResult UpdateAdmin(Admin model, OperationInfo operation);

        /// <summary>
        /// 更新管理员信息
        /// </summary>
        /// <param name="values"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        OperationResult UpdateAdmin(List<UpdateProperty> values, int Id, OperationInfo operation);

        /// <summary>
        /// 更新管理员信息
        /// </summary>
        /// <param name="key"></param>
        /// <param name="values"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        OperationResult UpdateAdmin(int key, List<UpdateProperty> values, OperationInfo operation);

        /// <summary>
        /// 删除指定管理员
        /// </summary>
        /// <param name="key"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        OperationResult DeleteAdmin(int key, OperationInfo operation);

        OperationResult DeleteAdmin(List<int> ids, OperationInfo operation);

        OperationResult UpdateRole(Data.Model.Admins.Role Role, OperationInfo operation);

        /// <summary>
        ///  根据ID 获取对象
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        OperationResult GetModuleById(int key);

        /// <summary>
        /// 是否存在子栏目
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        bool ExistChildModules(int id);

        /// <summary>
        /// 查询条件
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        OperationResult GetModuleList(int page, int pagesize, string name);

        /// <summary>
        /// 新建菜单
        /// </summary>
        /// <param name="model"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        OperationResult InsertModule(Module model, OperationInfo operation);

        /// <summary>
        /// 编辑菜单
        /// </summary>
        /// <param name="model"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        OperationResult UpdateModule(Module model, OperationInfo operation);

        /// <summary>
        /// 编辑菜单
        /// </summary>
        /// <param name="id"></param>
        /// <param name="propertys"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        OperationResult UpdateModule(int id, List<UpdateProperty> propertys, OperationInfo operation);

        /// <summary>
        /// 删除菜单
        /// </summary>
        /// <param name="model"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        OperationResult DeleteModule(Module model, OperationInfo operation);

        /// <summary>
        /// 批量 删除菜单
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        OperationResult DeleteModule(List<int> ids, OperationInfo operation);

        /// <summary>
        /// 操作日志查询
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        OperationResult GetOperationLogList(int page, int pagesize, string name, int catalog);

        /// <summary>
        /// 根据ID 获取对象
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        OperationResult GetOperationLogById(Guid key);

        OperationResult GetRoleList(int page, int pagesize);

        OperationResult GetOperationList();

        OperationResult GetAdminList();

        /// <summary>
        ///  获取所有数据
        /// </summary>
        /// <returns></returns>
        OperationResult GetModuleList();

        OperationResult GetModuleList(int parentid);
    }
}
