/*
 * Serves bank records and a parent-child address tree from injected repositories, and wraps every
 * outcome in an OperationResult carrying a status, a message and optional data. Read methods build
 * queries on the IQueryable entity properties and run them inside try blocks. Any exception is
 * written to the Debug log and turned into an error result instead of reaching the caller. Bank
 * writes report success only when the repository returns a count above zero. Address writes also
 * build an OperationLog from the caller's OperationInfo and store it on both the success and the
 * failure path. The id-based update overloads load one entity, apply a list of UpdateProperty
 * values and hand the entity to the entity overload.
 */
using System.Collections.Generic;
using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Data.Model.Banks;
using MeltaRo.P2P.Common;
using System.ComponentModel.Composition;
using MeltaRo.P2P.Data.IServices.Admin;
using MeltaRo.P2P.Data.IServices.Banks;

using System;
using System.Linq;
using MeltaRo.P2P.Common.Extensions;
using System.Linq.Expressions;
using MeltaRo.P2P.Data.Model.Admins;
using Webdiyer.WebControls.Mvc;
using MyEnum = MeltaRo.P2P.Common.MyEnum;

namespace MeltaRo.P2P.Core.Services
{
    /// <summary>
    /// Abstract, and every public method except GetAddress is virtual, so a concrete subclass can
    /// replace single operations. The repositories are MEF [Import] properties, so composition must
    /// fill them before any method runs; until then each one is null.
    /// </summary>
    public abstract class BankCoreService : CoreServiceBase, IBankCoreService
    {
        #region 注入
        /// <summary>
        /// 管理员日志操作资料库接口
        /// </summary>
        [Import]
        protected IOperationLogRepository OperationLogRepository { get; set; }
        /// <summary>
        /// 银行操作资料库接口
        /// </summary>
        [Import]
        protected IBandManagerRepository BandManagerRepository { get; set; }
        /// <summary>
        /// 银行操作资料库接口
        /// </summary>
        [Import]
         protected IMyBankCardRepository MyBankCardRepository { get; set; }
        /// <summary>
        /// 银行操作资料库接口
        /// </summary>
         [Import]
         protected IPaymentRepository PaymentRepository { get; set; }
        /// <summary>
        /// 银行操作地方
        /// </summary>
         [Import]
         protected IAddressRepository AddressRepository { get; set; }
        #endregion

        #region 实体集合
        /// <summary>
        /// 银行操作
        /// </summary>
        public IQueryable<BankManager> BankManagers
        {
            // Returns the repository's query root without running it, so each Where, OrderBy and
            // paging call below is added to one query and runs only when the list is built.
            get { return this.BandManagerRepository.Entities; }
        }
        /// <summary>
        /// 银行实体集
        /// </summary>
        public IQueryable<MyBankCard> MyBankCards
        {
            get { return this.MyBankCardRepository.Entities; }
        }
        /// <summary>
        /// 支付方式实体
        /// </summary>
        public IQueryable<Payment> Payment
        {
            get { return this.PaymentRepository.Entities; }
        }
        /// <summary>
        /// 地方实体
        /// </summary>
        public IQueryable<Address> Address
        {
            // Inside this class the bare name Address in queries means this property, not the
            // entity type, which is how Address.Where(...) below reaches the address repository.
            get { return this.AddressRepository.Entities; }
        }
        #endregion

        #region BankManager
        /// <summary>
        /// 根据banId获取对象实体
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public virtual OperationResult GetBankById(int key)
        {
            // A missing row and a thrown exception both end in the same NoObjectFind result, so a
            // caller cannot tell a lookup failure from an absent key.
            try
            {
                BankManager info = BandManagerRepository.GetByKey(key);
                if (info != null)
                {
                    // The found entity travels as the result's data; callers must cast it back to
                    // BankManager.
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), info);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetBankById" + ex.ToString());
            }
            // Reached when GetByKey returns null or throws.
            return new OperationResult(OperationResultType.NoObjectFind, OperationResultType.NoObjectFind.ToDescription());
        }

        /// <summary>
        /// 引入实体
        /// </summary>
        /// <param name="model">引入变更的实体</param>
        /// <param name="branch">操作实体</param>
        /// <returns>执行结果</returns>
        public virtual OperationResult InsertBandManager(BankManager model, OperationInfo operation)
        {
            // No try block here, so repository exceptions go straight to the caller. Any count
            // above zero counts as success, and zero means nothing was written.
            int iResult = BandManagerRepository.Insert(model, true);
            if (iResult > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            return new OperationResult(OperationResultType.OperationError, OperationResultType.OperationError.ToDescription());
        }

        /// <summary>
        /// 分页列表查询
        /// </summary>
        /// <param name="page">页数</param>
        /// <param name="pagesize">行数</param>
        /// <returns></returns>
        public virtual OperationResult GetBankList(int page, int pagesize,string name)
        {
            try
            {
                List<BankManager> list = new List<BankManager>();
                // A null or empty name skips filtering, so every bank is paged.
                if (string.IsNullOrEmpty(name))
                {
                    // Sorting by Id descending before paging keeps page contents in a fixed order.
                    // With page 2 and pagesize 10 the caller gets the 11th to 20th newest records.
                    list = BankManagers.OrderByDescending(o => o.Id).ToPagedList(page, pagesize);
                }
                else
                {
                    // Matches banks whose Name contains the search text anywhere, not only at the
                    // start.
                    list = BankManagers.Where(s=>s.Name.Contains(name)).OrderByDescending(o => o.Id).ToPagedList(page, pagesize);
                }
                // The paged list is the data. An empty page still counts as success.
                return new OperationResult(OperationResultType.Success, "查询成功", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetBankList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.OperationError, "查询失败", null);
        }

        /// <summary>
        /// 查询银行列表
        /// </summary>
        /// <returns></returns>
        public virtual OperationResult GetBankList()
        {
            try
            {
                List<BankManager> list = new List<BankManager>();
                // Unpaged list of all banks with a positive Id, newest first. Because ToList runs
                // inside the try, database errors are caught here.
                list = BankManagers.Where(s => s.Id > 0).OrderByDescending(o => o.Id).ToList();
                return new OperationResult(OperationResultType.Success, "查询成功", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetBankList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.OperationError, "查询失败", null);
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="model">需要变更的实体</param>
        /// <param name="branch">操作实体</param>
        /// <returns>执行结果</returns>
        public virtual OperationResult UpdateBandManager(BankManager model, OperationInfo operation)
        {
            // Same result rule as the insert: success only when the repository reports at least
            // one affected row. Exceptions are not caught in this overload.
            int iResult = BandManagerRepository.Update(model, true);
            if (iResult > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            return new OperationResult(OperationResultType.OperationError, OperationResultType.OperationError.ToDescription());
        }

        /// <summary>
        /// 更新实体
        /// </summary> 
        /// <param name="id">银行对象主键</param>
        /// <param name="propertys">修改的数据</param>
        /// <param name="branch">操作实体</param>
        /// <returns>执行结果</returns>
        public virtual OperationResult UpdateBandManager(int id, List<UpdateProperty> propertys, OperationInfo operation)
        {
            try
            {
                // Single throws when no bank or more than one bank has this id. The catch below
                // then logs the exception and the method returns OperationError, so the null check
                // after it never decides the outcome on its own.
                BankManager obj = BankManagers.Single(s => s.Id == id);
                if (obj != null)
                {
                    // SetValue applies the listed property changes to the loaded entity, and its
                    // result is what gets saved.
                    var source = obj.SetValue(propertys);
                    // The entity overload runs inside this try, so an exception from its
                    // repository update is also caught and logged here.
                    return UpdateBandManager(source, operation);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateBandManager:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.OperationError, OperationResultType.OperationError.ToDescription());
        }


        /// <summary>
        /// 根据ID获取地址
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual OperationResult GetAddressById(int key)
        {
            try
            {
                // Same pattern as GetBankById: a missing address and an exception both give
                // NoObjectFind.
                Address info = AddressRepository.GetByKey(key);
                if (info != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), info);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetAddressById" + ex.ToString());
            }
            return new OperationResult(OperationResultType.NoObjectFind, OperationResultType.NoObjectFind.ToDescription());
        }

        /// <summary>
        /// 根据ID获取地址集合
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OperationResult GetAddress(Expression<Func<Address, bool>> where)
        {
            try
            {
                // The caller's expression is added to the address query and run by ToList. A
                // filter that matches nothing gives an empty list, and the method still reports
                // success with it.
                List<Address> list = Address.Where(where).ToList();
                if (list != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), list);
                }
            }
            catch (Exception ex)
            {
                // Only an exception while running the filter leads to the NoObjectFind result
                // below.
                Logger.Debug("GetAddress" + ex.ToString());
            }
            return new OperationResult(OperationResultType.NoObjectFind, OperationResultType.NoObjectFind.ToDescription());
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="predicate">获取需要修改值的条件</param>
        /// <param name="propertys">修改数据的列表</param>
        /// <param name="branch">操作实体</param>
        /// <returns>执行结果</returns>
        public virtual OperationResult UpdateBandManager(Expression<Func<BankManager, bool>> predicate, List<UpdateProperty> propertys, OperationInfo operation)
        {
            return new OperationResult(OperationResultType.OperationError, OperationResultType.OperationError.ToDescription());
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="model">需要删除的实体</param>
        /// <param name="branch">操作实体</param>
        /// <returns>执行结果</returns>
        public virtual OperationResult DeleteBandManager(BankManager model, OperationInfo operation)
        {
            try
            {
                // The count from the repository is returned as the result's data on success, so
                // callers can read how many rows were removed.
                var iResult = BandManagerRepository.Delete(model, true);
                if (iResult > 0)
                {
                    return new OperationResult(OperationResultType.Success, "删除成功", iResult);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("DeleteBandManager:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.OperationError, "删除失败", null);
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="ids">需要删除的实体集合</param>
        /// <param name="branch">操作实体</param>
        /// <returns>执行结果</returns>
        public virtual OperationResult DeleteBandManager(List<int> ids, OperationInfo operation)
        {
            try
            {
                // Bulk delete by primary keys. A result of zero, for example when none of the ids
                // exist, becomes the "删除失败" error.
                var iResult = BandManagerRepository.Delete(ids, true);
                if (iResult > 0)
                {
                    return new OperationResult(OperationResultType.Success, "删除成功", iResult);
                }

            }
            catch (Exception ex)
            {
                Logger.Debug("DeleteBandManager:" + ex.ToString());
            }

            return new OperationResult(OperationResultType.OperationError, "删除失败", null);
        }
        #endregion

        #region  Address
        /// <summary>
        /// 获取地址列表
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public virtual OperationResult GetAddressList(int pid)
        {
            try
            {
                List<Address> list = new List<Address>();
                // A pid of 0 means top-level addresses, stored with a null ParentId, because no
                // row is given ParentId 0 as a root marker. With pid 3 the else branch returns
                // only the direct children of address 3, not deeper descendants.
                if (pid == 0)
                {
                    list = Address.Where(s => s.ParentId == null).OrderByDescending(o => o.Id).ToList();
                }
                else
                {
                    list = Address.Where(s => s.ParentId == pid).OrderByDescending(o => o.Id).ToList();
                }
                return new OperationResult(OperationResultType.Success, "查询成功", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetAddressList(int pid):" + ex.ToString());
            }
            return new OperationResult(OperationResultType.OperationError, "查询失败", null);
        }

        /// <summary>
        /// 查询所有地址的列表
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public virtual OperationResult GetAllAddressList(int id)
        {
            try
            {
                List<Address> list = new List<Address>();
                // With id 0 every address is returned, ordered by ParentId descending, not by Id.
                if (id == 0)
                {
                    list = Address.OrderByDescending(s => s.ParentId).ToList();
                }
                else
                {
                    // With a non-zero id the list holds all addresses except that one, newest
                    // first. For id 5 every row but Id 5 comes back.
                    list = Address.Where(s => s.Id != id).OrderByDescending(o => o.Id).ToList();
                }
                return new OperationResult(OperationResultType.Success, "查询成功", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetAllAddressList:" + ex.ToString());
            }
            // Unlike the other list methods, this failure result passes no data argument.
            return new OperationResult(OperationResultType.OperationError, "查询失败");
        }


        /// <summary>
        /// 获取地址列表
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="pid"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public virtual OperationResult GetAddressList(int page, int pagesize, int pid, string name)
        {
            try
            {
                List<Address> list = new List<Address>();

                // Four query shapes come from two switches: whether a search text is given and
                // whether pid is 0. Each one keeps the same Id-descending order before paging.
                if (string.IsNullOrEmpty(name))
                {
                    if (pid == 0)
                    {
                        list = Address.Where(s => s.ParentId == null).OrderByDescending(o => o.Id).ToPagedList(page, pagesize);
                    }
                    else
                    {
                        list = Address.Where(s => s.ParentId == pid).OrderByDescending(o => o.Id).ToPagedList(page, pagesize);
                    }
                }
                else
                {
                    if (pid == 0)
                    {
                        // The search text may appear in either Name or Code. The parent test is
                        // combined with AND, so a match under another parent is left out.
                        list = Address.Where(s => s.ParentId == null && (s.Name.Contains(name) || s.Code.Contains(name))).OrderByDescending(o => o.Id).ToPagedList(page, pagesize);
                    }
                    else
                    {
                        // For example, pid 3 with name "12" returns children of address 3 whose
                        // Name or Code contains "12", in pages of pagesize rows.
                        list = Address.Where(s => s.ParentId == pid && (s.Name.Contains(name) || s.Code.Contains(name))).OrderByDescending(o => o.Id).ToPagedList(page, pagesize);
                    }
                }
                return new OperationResult(OperationResultType.Success, "查询成功", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetAddressList(int page, int pagesize, int pid,string name):" + ex.ToString());
            }
            return new OperationResult(OperationResultType.OperationError, "查询失败", null);
        }


        /// <summary>
        /// 获取地址列表
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="pid"></param>
        /// <returns></returns>
        public virtual OperationResult GetAddressList(int page, int pagesize, int pid)
        {
            try
            {
                List<Address> list = new List<Address>();
                if (pid == 0)
                {
                    // Same parent rule as the unpaged GetAddressList(pid), but the rows are split
                    // into pages by ToPagedList.
                    list = Address.Where(s => s.ParentId == null).OrderByDescending(o => o.Id).ToPagedList(page, pagesize);
                }
                else
                {
                    list = Address.Where(s => s.ParentId == pid).OrderByDescending(o => o.Id).ToPagedList(page, pagesize);
                }
                return new OperationResult(OperationResultType.Success, "查询成功", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetAddressList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.OperationError, "查询失败", null);
        }

        /// <summary>
        /// 引入实体
        /// </summary>
        /// <param name="model">引入变更的实体</param>
        /// <param name="branch">操作实体</param>
        /// <returns>执行结果</returns>
        public virtual OperationResult InsertAddress(Address model, OperationInfo operation)
        {
            // The insert runs before the log entry is built, so an exception from it reaches the
            // caller with no log written.
            int iResult = AddressRepository.Insert(model, true);
            // Copies the caller's operation details into a new OperationLog. The fields set below
            // fill in the date and category.
            OperationLog log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            // The numeric category is stored beside the enum category, and each address operation
            // sets its own pair.
            log.CategoryNum = 111;
            log.Category = MyEnum.OperationLogEnum.AddressAdd;
            log.RoleName = "无";
            if (iResult > 0)
            {
                log.Description = "插入InsertAddress成功,name=" + model.Name;
                // The log row is saved with its own repository call after the address change. If
                // this call throws, the address insert has already happened but the caller sees an
                // exception.
                OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            // The failure path also stores a log row, so each insert attempt that returns a count
            // leaves one log entry, successful or not.
            log.Description = "插入InsertAddress失败,name=" + model.Name;
            OperationLogRepository.Insert(log, true);
            return new OperationResult(OperationResultType.OperationError, OperationResultType.OperationError.ToDescription());
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="model">需要变更的实体</param>
        /// <param name="branch">操作实体</param>
        /// <returns>执行结果</returns>
        public virtual OperationResult UpdateAddress(Address model, OperationInfo operation)
        {
            // Update first, then log. The log description records the entity's Id rather than its
            // name.
            int iResult = AddressRepository.Update(model, true);
            OperationLog log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            log.CategoryNum = 110;
            log.Category = MyEnum.OperationLogEnum.AddressUpdate;
            log.RoleName = "无";
            if (iResult > 0)
            {
                log.Description = "更新UpdateAddress成功,ID=" + model.Id;
                OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }

            // Failure is logged with the same category as success. Only the description text tells
            // the two apart.
            log.Description = "更新InsertAddress失败,ID=" + model.Id;
            OperationLogRepository.Insert(log, true);
            return new OperationResult(OperationResultType.OperationError, OperationResultType.OperationError.ToDescription());
        }

        /// <summary>
        /// 更新实体
        /// </summary> 
        /// <param name="id">地址库对象主键</param>
        /// <param name="propertys">修改的数据</param>
        /// <param name="branch">操作实体</param>
        /// <returns>执行结果</returns>
        public virtual OperationResult UpdateAddress(int id, List<UpdateProperty> propertys, OperationInfo operation)
        {
            try
            {
                // Single throws when the id is missing or duplicated. The catch logs it and
                // returns OperationError, and in that case no OperationLog row is written, because
                // logging happens only inside the entity overload.
                Address obj = Address.Single(s => s.Id == id);
                if (obj != null)
                {
                    var source = obj.SetValue(propertys);
                    // The entity overload performs the save and writes the operation log. Its
                    // exceptions, including those from log insertion, are caught by this try.
                    return UpdateAddress(source, operation);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateAddress:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.OperationError, OperationResultType.OperationError.ToDescription());
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="model">需要删除的实体</param>
        /// <param name="branch">操作实体</param>
        /// <returns>执行结果</returns>
        public virtual OperationResult DeleteAddress(Address model, OperationInfo operation)
        {
            // The delete count decides success. Exceptions are not caught, so they propagate
            // before any log row is built.
            var iResult = AddressRepository.Delete(model, true);
            OperationLog log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            log.CategoryNum = 112;
            // RoleName is left as whatever ConvertToEntity copied from the operation, because the
            // delete paths do not overwrite it the way insert and update do.
            log.Category = MyEnum.OperationLogEnum.AddressDelete;
            if (iResult > 0)
            {
                log.Description = "DeleteAddress成功,ID=" + model.Id;
                OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            log.Description = "DeleteAddress失败,Id=" + model.Id;
            OperationLogRepository.Insert(log, true);
            return new OperationResult(OperationResultType.OperationError, OperationResultType.OperationError.ToDescription());
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="ids">需要删除的实体集合</param>
        /// <param name="branch">操作实体</param>
        /// <returns>执行结果</returns>
        public virtual OperationResult DeleteAddress(List<int> ids, OperationInfo operation)
        {
            // The bulk delete writes one log row for the whole batch, and its description lists no
            // ids.
            var iResult = AddressRepository.Delete(ids, true);
            OperationLog log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            log.CategoryNum = 112;
            log.Category = MyEnum.OperationLogEnum.AddressDelete;
            // Any count above zero is success, even if only some of the requested ids were
            // removed.
            if (iResult > 0)
            {
                log.Description = "批量DeleteAddress成功";
                OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            log.Description = "批量DeleteAddress失败";
            OperationLogRepository.Insert(log, true);
            return new OperationResult(OperationResultType.OperationError, OperationResultType.OperationError.ToDescription());
        }
        #endregion



    }
}
