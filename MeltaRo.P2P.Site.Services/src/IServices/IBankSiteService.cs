using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Core.Services;
using MeltaRo.P2P.Data.Expressions;
using MeltaRo.P2P.Data.Model.Banks;
using MeltaRo.P2P.Data.Model.Loan;
using MeltaRo.P2P.Site.Models.Background;

namespace MeltaRo.P2P.Site.IServices
{
    public interface IBankSiteService
    {
        /// <summary>
        /// 结果列表
        /// </summary>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页Sie</param>
        OperationResult GetBanks(int pageIndex, int pageSize, string name);

        /// <summary>
        /// 结果列表
        /// </summary>
        OperationResult GetBanks();

        /// <summary>
        /// 有效
        /// </summary>
        /// <param name="key">银行Id</param>
        OperationResult BankActivate(int key, bool isenbale);

        /// <summary>
        /// 有效
        /// </summary>
        /// <param name="keys">银行Id列表</param>
        OperationResult BankActivate(List<int> keys, bool isenbale);

        /// <summary>
        /// 添加结果
        /// </summary>
        OperationResult BankAct(BankModel model);

        /// <summary>
        /// 根据ID获取某个银行
        /// </summary>
        OperationResult GetBankItemById(int key);

        /// <summary>
        ///删除数据
        /// </summary>
        OperationResult DeleteBank(int key);

        /// <summary>
        /// 删除银行
        /// </summary>
        OperationResult DeleteBank(List<int> keys);

        /// <summary>
        /// 根据ID获取某个地址
        /// </summary>
        OperationResult GetAddressItemById(int key);

        /// <summary>
        /// 结果列表获取地址分页
        /// </summary>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页Sie</param>
        OperationResult GetAddress(int pageIndex, int pageSize, int PId);

        /// <summary>
        /// 结果列表获取地址分页
        /// </summary>
        OperationResult GetAddress(int pageIndex, int pageSize, int PId, string name);

        /// <summary>
        /// 结果列表获取所有地址
        /// </summary>
        OperationResult GetAllAddress(int id);

        /// <summary>
        /// 获取地址
        /// </summary>
        OperationResult GetAddress(Expression<Func<Address, bool>> where);

        /// <summary>
        /// 根据父ID获取地址
        /// </summary>
        OperationResult GetAddress(int PId);

        /// <summary>
        ///删除数据
        /// </summary>
        OperationResult DeleteAddress(int key);

        /// <summary>
        /// 删除地址
        /// </summary>
        OperationResult DeleteAddress(List<int> keys);

        /// <summary>
        /// 地址维护
        /// </summary>
        /// <param name="model">地址实体</param>
        OperationResult AddressAct(MeltaRo.P2P.Data.Model.Banks.Address model);
    }
}
