/*
 * Declares settings operations grouped by record kind: BasicSettings, SysSetting, SetWebInfo, and
 * the StandardNav, StandardAgrement, StandardPrompt, StandardOnlineCustomer and StandardPay
 * families. Every member returns an OperationResult. The BasicSettings calls and the SetWebInfo
 * insert take an OperationInfo, the SysSetting writes take an isSave flag instead, and the
 * Standard calls take only the model or an id. Each Standard listing pages by index and size with
 * an optional name filter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Common.MyEnum;
using MeltaRo.P2P.Data.Model.Admins;
using MeltaRo.P2P.Data.Model.Settings;
using Webdiyer.WebControls.Mvc;

namespace MeltaRo.P2P.Core.IServices
{
    public interface ISettingCoreService
    {
        /// <summary>
        /// 获取实体项（编号）
        /// </summary>
        OperationResult GetSettingById(int key);

        ///<summary>
        /// 插入实体数据
        /// </summary>
        OperationResult InsertBasicSettings(BasicSettings model, OperationInfo operation);

        ///<summary>
        /// 更新实体
        /// </summary>
        OperationResult UpdateBasicSettings(BasicSettings model, OperationInfo operation);

        ///<summary>
        /// 更新实体部分属性
        /// </summary>
        OperationResult UpdateBasicSettings(int id, List<UpdateProperty> propertys, OperationInfo operation);

        /// <summary>
        /// The filter arrives as an expression tree, so callers build the SysSetting predicate
        /// themselves, and the page arguments follow it.
        /// </summary>
        OperationResult GetSysSettingList(Expression<Func<SysSetting, bool>> where, int pageIndex, int pageSize);

        /// <summary>
        /// Like every SysSetting write in this interface, it carries an isSave flag that defaults
        /// to true, so a caller who omits it passes true.
        /// </summary>
        OperationResult UpdateSysSetting(int id, List<UpdateProperty> propertys, bool isSave = true);

        /// <summary>
        /// 更新系统设置
        /// </summary>
        OperationResult UpdateSysSetting(SysSetting model, bool isSave = true);

        /// <summary>
        /// Adds one SysSetting and, unlike InsertBasicSettings, takes no OperationInfo.
        /// </summary>
        OperationResult AddSysSetting(SysSetting model, bool isSave = true);

        /// <summary>
        /// Deletes by a single id, while the next overload removes several ids at once.
        /// </summary>
        OperationResult DelSysSetting(int id, bool isSave = true);

        /// <summary>
        /// Accepts any IEnumerable&lt;int&gt;, so a List&lt;int&gt; or an int[] of ids binds here
        /// rather than to the single-id overload.
        /// </summary>
        OperationResult DelSysSetting(IEnumerable<int> ids, bool isSave = true);

        OperationResult GetSysSettingById(int id);

        /// <summary>
        /// SetWeb的操作
        /// </summary>
        OperationResult InsertSetWebInfo(SetWebInfo model, OperationInfo operation);

        /// <summary>
        /// Unlike InsertSetWebInfo, the update takes no OperationInfo.
        /// </summary>
        OperationResult UpdateSetWebInfo(SetWebInfo model);

        /// <summary>
        /// 根据条件获得SetWeb的信息
        /// </summary>
        OperationResult GetSetWebInfoList(int pageIndex, int pagesize);

        /// <summary>
        /// Only the name filter is optional here, since pageIndex and pageSize are required,
        /// whereas GetStandardAgrementList also defaults them to 1 and 15.
        /// </summary>
        OperationResult GetStandardNavList(int pageIndex, int pageSize, string name = "");

        /// <summary>
        /// 插入菜单栏
        /// </summary>
        OperationResult StandardNavInsert(StandardNav model);

        /// <summary>
        /// 修改菜单栏
        /// </summary>
        OperationResult StandardNavUpdate(StandardNav model);

        /// <summary>
        /// 根基Id查询菜单栏
        /// </summary>
        OperationResult GetStandardNavById(int id);

        /// <summary>
        /// 获取全部协议名称
        /// </summary>
        OperationResult GetStandardAgrementList(int pageIndex = 1, int pageSize = 15, string name = "");

        /// <summary>
        /// 根据Id获取协议信息
        /// </summary>
        OperationResult GetStandardAgrementById(int id);

        /// <summary>
        /// 协议名称添加
        /// </summary>
        OperationResult StandardAgrementInsert(StandardAgrement model);

        /// <summary>
        /// 协议名称修改
        /// </summary>
        OperationResult StandardAgrementUpdate(StandardAgrement model);

        /// <summary>
        /// 查询所有合规文件提示
        /// </summary>
        OperationResult GetStandardPromptList(int pageIndex, int pageSize, string name = "");

        /// <summary>
        ///  添加合规文件提示
        /// </summary>
        OperationResult StandardPromptInsert(StandardPrompt model);

        /// <summary>
        /// 修改合规文件提示
        /// </summary>
        OperationResult StandardPromptUpdate(StandardPrompt model);

        /// <summary>
        /// 根据Id查询
        /// </summary>
        OperationResult GetStandardPromptById(int id);

        /// <summary>
        /// 删除合规文件
        /// </summary>
        OperationResult StandardPromptDelete(int id);

        /// <summary>
        /// 查询所有在线客服
        /// </summary>
        OperationResult GetStandardOnlineCustomerList(int pageIndex, int pageSize, string name = "");

        /// <summary>
        /// 插入在线客服
        /// </summary>
        OperationResult StandardOnlineCustomerInsert(StandardOnlineCustomer model);

        /// <summary>
        /// 修改在线客服
        /// </summary>
        OperationResult StandardOnlineCustomerUpdate(StandardOnlineCustomer model);

        /// <summary>
        /// 根居Id查询
        /// </summary>
        OperationResult GetStandardOnlineCustomerById(int id);

        /// <summary>
        /// 删除在线客服
        /// </summary>
        OperationResult OnlineCustomerDelete(int id);

        /// <summary>
        /// Has the same paged shape as the other Standard listings, with no defaults for the paging
        /// arguments.
        /// </summary>
        OperationResult GetStandardPayList(int pageIndex, int pageSize, string name = "");

        /// <summary>
        /// 插入支付方式
        /// </summary>
        OperationResult StandardPayInsert(StandardPay model);

        /// <summary>
        /// 修改支付方式
        /// </summary>
        OperationResult StandardPayUpdate(StandardPay model);

        /// <summary>
        /// 根居Id查询
        /// </summary>
        OperationResult GetStandardPayById(int id);

        /// <summary>
        /// 删除支付方式
        /// </summary>
        OperationResult StandardPayDelete(int id);
    }
}
