/*
 * Gives the site layer access to bank records and address records as the MEF export for
 * IBankSiteService, and forwards each call to the inherited BankCoreService methods. Reads go
 * straight to the base method. Writes first build an OperationInfo that records the change against
 * operation user 1 under the platform-system names, and then call the base insert, update or
 * delete. Most write paths catch exceptions, log them at debug level and return a generic error
 * result instead of throwing. The delete methods reject a zero key or an empty list before
 * reaching the base. Bank writes use a fixed loopback IP, except BankAct, which takes the IP from
 * the model; address writes get the IP from CombHelper.GetIP.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Core.Services;
using MeltaRo.P2P.Data.Expressions;
using MeltaRo.P2P.Data.Model.Banks;
using MeltaRo.P2P.Data.Model.Loan;
using MeltaRo.P2P.Site.IServices;
using MeltaRo.P2P.Site.Models.Background;

namespace MeltaRo.P2P.Site.Services
{
    /// <summary>
    /// 银行
    /// </summary>
    [Export(typeof(IBankSiteService))]
    class BankSiteService : BankCoreService, IBankSiteService
    {
        /// <summary>
        /// 结果列表
        /// </summary>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页Sie</param>
        public OperationResult GetBanks(int pageIndex, int pageSize, string name)
        {
          // The name filter is forwarded as given, so the base method decides how null or empty
          // names behave.
          return  base.GetBankList(pageIndex, pageSize,name);
        }

        /// <summary>
        /// 结果列表
        /// </summary>
        public OperationResult GetBanks()
        {
            // This unpaged overload returns the base's bank list with no paging or name filter.
            return base.GetBankList();
        }



        
        /// <summary>
        /// 有效
        /// </summary>
        /// <param name="key">银行Id</param>
        public OperationResult BankActivate(int key,bool isenbale)
        {
            try
            {
                // The change is recorded against user 1 and the loopback address, whoever calls
                // this method.
                OperationInfo operationInfo = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
                // Only the properties in this list are handed to the partial update. The names are
                // plain strings, so the compiler does not check them against the entity's
                // properties.
                List<Common.Extensions.UpdateProperty> proeprtyList = new List<Common.Extensions.UpdateProperty>();
                proeprtyList.Add(new Common.Extensions.UpdateProperty { Name = "IsEnbale", Value = isenbale });
                proeprtyList.Add(new Common.Extensions.UpdateProperty { Name = "Id", Value = key });
                // The base result is returned as is, so a failure the base reports without
                // throwing passes straight to the caller.
                var model = base.UpdateBandManager(key, proeprtyList, operationInfo);
                return model;
            }
            catch (Exception ex)
            { 
            // The exception detail goes only to the debug log; the caller sees the generic error
            // below.
            Logger.Debug("单个BankActivate出错:"+ ex.ToString());
            } 

            // This line is reached only when the try block threw.
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "操作失败");
        }


        /// <summary>
        /// 有效
        /// </summary>
        /// <param name="keys">银行Id列表</param>
        public OperationResult BankActivate(List<int> keys,bool isenbale)
        {
            try
            {
                // Each id goes through the single-id overload, which catches its own errors. One
                // failing bank does not stop the rest, and the last failure is what is returned.
                OperationResult failed = null;
                // An empty list skips the loop and yields success, because failed stays null. For
                // keys {3, 5, 8}, where only 5 fails, the result is the error from bank 5.
                foreach (var item in keys)
                {
                    var single = BankActivate(item,isenbale);
                    if (single.ResultType != OperationResultType.Success) failed = single;
                }
                return failed ?? new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "操作成功"); 
                
            }
            catch (Exception ex)
            {
                Logger.Debug("批量BankActivate出错:" + ex.ToString());
            }
            // This line is reached only when iterating itself threw, for example when keys is
            // null.
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "操作失败");
        }





        #region 操作结果
        /// <summary>
        /// 添加结果
        /// </summary>
        public OperationResult BankAct(BankModel model)
        {
            try
            {
                // Any exception from this argument check falls to the catch below and becomes the
                // generic error result.
                PublicHelper.CheckArgument(model, "model");
                // A new BankManager is built from the model, so only the copied fields reach the
                // base. CutName is always set to a fixed placeholder text.
                var bank = new BankManager();
                bank.Name = model.Name;
                bank.Icon = model.Icon;
                bank.IsEnbale = model.IsEnbale;
                bank.Rate = model.Rate;
                bank.Sort = model.Sort;
                bank.CutName = "预留";
                // This is the only bank write whose IP comes from the model instead of the
                // loopback address.
                OperationInfo operationInfo = new OperationInfo() { OperationUser = 1, Ip = model.Ip, UserName = "平台系统", RealName = "平台系统" };
                // The Id picks the path. With Id 12 the code updates bank 12; with Id 0 or a
                // negative Id it inserts a new bank and leaves Id at its default.
                if (model.Id > 0)
                {
                    bank.Id = model.Id;
                    // This UpdateBandManager overload takes the whole entity, unlike the
                    // property-list overload used by BankActivate.
                    return base.UpdateBandManager(bank, operationInfo);
                }
                return base.InsertBandManager (bank, operationInfo);
            }
            catch (Exception ex)
            {
                Logger.Debug("BankAct:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "操作失败");
        }
        #endregion

        #region 根据ID获取某个银行
        /// <summary>
        /// 根据ID获取某个银行
        /// </summary>
        public OperationResult GetBankItemById(int key)
        {
            return base.GetBankById(key);
        }

        #endregion

        #region 删除某条数据
        /// <summary>
        ///删除数据
        /// </summary>
        public OperationResult DeleteBank(int key)
        {
            // Only zero is rejected; negative ids are passed on to the base.
            if (key == 0)
            {
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "删除失败");
            }
            var operationInfo = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
            var bank = new BankManager();
            // The stub entity carries only the key; every other field keeps its default value.
            bank.Id = key;
            return base.DeleteBandManager(bank, operationInfo);
        }

        #region 删除银行

        /// <summary>
        /// 删除银行
        /// </summary>
        public OperationResult DeleteBank(List<int> keys)
        {
            // There is no try/catch here, so a null list throws to the caller, while an empty list
            // returns the delete-failed error.
            if (keys.Count == 0)
            {
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "删除失败");
            }
            var operationInfo = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
            return base.DeleteBandManager(keys, operationInfo);
        }
        #endregion
        #endregion


        #region 地址管理
        /// <summary>
        /// 根据ID获取某个地址
        /// </summary>
        public OperationResult GetAddressItemById(int key)
        {
            // This is a direct pass-through to the base lookup by id.
            return base.GetAddressById(key);
        }


        /// <summary>
        /// 结果列表获取地址分页
        /// </summary>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页Sie</param>
        public OperationResult GetAddress(int pageIndex, int pageSize, int PId)
        {
            // Page index, page size and PId are forwarded without checks.
            return base.GetAddressList(pageIndex, pageSize, PId);
        }
        /// <summary>
        /// 结果列表获取地址分页
        /// </summary>
        public OperationResult GetAddress(int pageIndex, int pageSize, int PId, string name)
        {
            return base.GetAddressList(pageIndex, pageSize, PId, name);

        }
        /// <summary>
        /// 结果列表获取所有地址
        /// </summary>
        public OperationResult GetAllAddress(int id)
        {
          // This returns the base's unpaged address list for the given id.
          return  base.GetAllAddressList(id);
        }
        /// <summary>
        /// 获取地址
        /// </summary>
        public OperationResult GetAddress(Expression<Func<Address, bool>> where)
        {
            // The predicate expression is forwarded unchanged, so the base decides how to evaluate
            // or translate it.
            return base.GetAddress(where);
        }

        /// <summary>
        /// 根据父ID获取地址
        /// </summary>
        public OperationResult GetAddress(int PId)
        {
            // This overload is the unpaged lookup by PId.
            return base.GetAddressList(PId);

        }


        #region 删除某条数据
        /// <summary>
        ///删除数据
        /// </summary>
        public OperationResult DeleteAddress(int key)
        {
            // As with banks, only a zero key is refused.
            if (key == 0)
            {
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "删除失败");
            }
            var operationInfo = new OperationInfo() { OperationUser = 1, Ip = CombHelper.GetIP(), UserName = "平台系统", RealName = "平台系统" };
            // The stub Address carries only the key.
            var bank = new MeltaRo.P2P.Data.Model.Banks.Address();
            bank.Id = key;
            return base.DeleteAddress(bank, operationInfo);
        }
        /// <summary>
        /// 删除地址
        /// </summary>
        public OperationResult DeleteAddress(List<int> keys)
        {
            // A null list throws to the caller here; an empty list returns the delete-failed
            // error.
            if (keys.Count == 0)
            {
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "删除失败");
            }
            var operationInfo = new OperationInfo() { OperationUser = 1, Ip = CombHelper.GetIP(), UserName = "平台系统", RealName = "平台系统" };
            return base.DeleteAddress(keys, operationInfo);
        }
        #endregion


        /// <summary>
        /// 地址维护
        /// </summary>
        /// <param name="model">地址实体</param>
        public OperationResult AddressAct(MeltaRo.P2P.Data.Model.Banks.Address model)
        {
            try
            {
                PublicHelper.CheckArgument(model, "model");
               
                // The client IP comes from CombHelper.GetIP, not from the model.
                OperationInfo operationInfo = new OperationInfo() { OperationUser = 1, Ip = CombHelper.GetIP(), UserName = "平台系统", RealName = "平台系统" };
                // The model itself goes to the base; an Id above zero means update, otherwise
                // insert.
                if (model.Id > 0)
                {
                    return base.UpdateAddress(model, operationInfo);
                }
                return base.InsertAddress(model, operationInfo);
            }
            catch (Exception ex)
            {
                Logger.Debug("AddressAct:" + ex.ToString());
            }
            // This line is reached only when the argument check or a base call threw.
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "操作失败");
        }
        #endregion
    }
}
