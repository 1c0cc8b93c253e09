using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Data.Model.Admins;
using MeltaRo.P2P.Data.Model.Banks;
using Webdiyer.WebControls.Mvc;

namespace MeltaRo.P2P.Core.IServices
{
    public interface IBankCoreService
    {
        /// <summary>
        /// 根据banId获取对象实体
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        OperationResult GetBankById(int key);

        /// <summary>
        /// 引入实体
        /// </summary>
        /// <param name="model">引入变更的实体</param>
        /// <param name="branch">操作实体</param>
        /// <returns>执行结果</returns>
        OperationResult InsertBandManager(BankManager model, OperationInfo operation);

        /// <summary>
        /// 分页列表查询
        /// </summary>
        /// <param name="page">页数</param>
        /// <param name="pagesize">行数</param>
        /// <returns></returns>
        OperationResult GetBankList(int page, int pagesize, string name);

        /// <summary>
        /// 查询银行列表
        /// </summary>
        /// <returns></returns>
        OperationResult GetBankList();

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="model">需要变更的实体</param>
        /// <param name="branch">操作实体</param>
        /// <returns>执行结果</returns>
        OperationResult UpdateBandManager(BankManager model, OperationInfo operation);

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="id">银行对象主键</param>
        /// <param name="propertys">修改的数据</param>
        /// <param name="branch">操作实体</param>
        /// <returns>执行结果</returns>
        OperationResult UpdateBandManager(int id, List<UpdateProperty> propertys, OperationInfo operation);

        /// <summary>
        /// 根据ID获取地址
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult GetAddressById(int key);

        /// <summary>
        /// 根据ID获取地址集合
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult GetAddress(Expression<Func<Address, bool>> where);

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="predicate">获取需要修改值的条件</param>
        /// <param name="propertys">修改数据的列表</param>
        /// <param name="branch">操作实体</param>
        /// <returns>执行结果</returns>
        OperationResult UpdateBandManager(Expression<Func<BankManager, bool>> predicate, List<UpdateProperty> propertys, OperationInfo operation);

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="model">需要删除的实体</param>
        /// <param name="branch">操作实体</param>
        /// <returns>执行结果</returns>
        OperationResult DeleteBandManager(BankManager model, OperationInfo operation);

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="ids">需要删除的实体集合</param>
        /// <param name="branch">操作实体</param>
        /// <returns>执行结果</returns>
        OperationResult DeleteBandManager(List<int> ids, OperationInfo operation);

        /// <summary>
        /// 获取地址列表
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        OperationResult GetAddressList(int pid);

        /// <summary>
        /// 查询所有地址的列表
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        OperationResult GetAllAddressList(int id);

        /// <summary>
        /// 获取地址列表
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="pid"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        OperationResult GetAddressList(int page, int pagesize, int pid, string name);

        /// <summary>
        /// 获取地址列表
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="pid"></param>
        /// <returns></returns>
        OperationResult GetAddressList(int page, int pagesize, int pid);

        /// <summary>
        /// 引入实体
        /// </summary>
        /// <param name="model">引入变更的实体</param>
        /// <param name="branch">操作实体</param>
        /// <returns>执行结果</returns>
        OperationResult InsertAddress(Address model, OperationInfo operation);

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="model">需要变更的实体</param>
        /// <param name="branch">操作实体</param>
        /// <returns>执行结果</returns>
        OperationResult UpdateAddress(Address model, OperationInfo operation);

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="id">地址库对象主键</param>
        /// <param name="propertys">修改的数据</param>
        /// <param name="branch">操作实体</param>
        /// <returns>执行结果</returns>
        OperationResult UpdateAddress(int id, List<UpdateProperty> propertys, OperationInfo operation);

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="model">需要删除的实体</param>
        /// <param name="branch">操作实体</param>
        /// <returns>执行结果</returns>
        OperationResult DeleteAddress(Address model, OperationInfo operation);

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="ids">需要删除的实体集合</param>
        /// <param name="branch">操作实体</param>
        /// <returns>执行结果</returns>
        OperationResult DeleteAddress(List<int> ids, OperationInfo operation);
    }
}
