using System;
using System.Collections.Generic;
using System.Linq;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Common.MyEnum;
using MeltaRo.P2P.Data.Model.Admins;
using MeltaRo.P2P.Data.Model.Authentications;
using Webdiyer.WebControls.Mvc;

namespace MeltaRo.P2P.Core.IServices
{
    public interface IAuthenticationCoreService
    {
        /// <summary>
        /// 根据Id获取实名认证次数设置
        /// </summary>
        /// <param name="key">实名认证次数设置Id</param>
        /// <returns>返回实名认证次数设置实体</returns>
        OperationResult GetAuthenticationById(int key);

        /// <summary>
        /// 获取实名认证次数设置列表
        /// </summary>
        /// <param name="page">页码</param>
        /// <param name="pagesize">每页大小</param>
        /// <param name="name">查询条件</param>
        /// <returns>返回分页列表</returns>
        OperationResult GetAuthenticationList(int page, int pagesize, string name);

        /// <summary>
        /// 添加实名认证次数设置
        /// </summary>
        /// <param name="model">实名认证次数设置信息</param>
        /// <param name="OperationInfo">操作日志信息</param>
        /// <returns>返回操作信息</returns>
        OperationResult InsertAuthentication(Authentication model, OperationInfo operation);

        /// <summary>
        /// 更新实名认证次数设置
        /// </summary>
        /// <param name="model">实名认证次数设置信息</param>
        /// <param name="OperationInfo">操作日志信息</param>
        /// <returns>返回操作信息</returns>
        OperationResult UpdateAuthentication(Authentication model, OperationInfo operation);

        /// <summary>
        /// 根据Id更新实名认证次数设置指定属性
        /// </summary>
        /// <param name="key">实名认证次数设置Id</param>
        /// <param name="keyValue">要更新的属性和值</param>
        /// <param name="OperationInfo">操作日志信息</param>
        /// <returns>返回操作信息</returns>
        OperationResult UpdateAuthentication(int id, List<UpdateProperty> propertys, OperationInfo operation);

        /// <summary>
        /// 根据Id删除实名认证次数设置
        /// </summary>
        /// <param name="model">实名认证次数设置实体</param>
        /// <param name="OperationInfo">操作日志信息</param>
        /// <returns>返回操作信息</returns>
        OperationResult DeleteAuthentication(Authentication model, OperationInfo operation);

        /// <summary>
        /// This deletes all listed ids in one repository call and writes a single log row for the
        /// whole batch. Any positive total counts as success, even if some ids matched nothing.
        /// </summary>
        OperationResult DeleteAuthentication(List<int> ids, OperationInfo operation);
    }
}
