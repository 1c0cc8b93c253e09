/*
 * Queries and maintains two record sets: industry-type entries that form a tree through FatherId,
 * and exit buyback records of type QuitOut. The industry methods read the ZCIndustrys set, filter
 * it, sort it newest first by AddTime and wrap the list in an OperationResult. The paged variants
 * hand id to ToPagedList as the page index and size as the page size. QuitOut writes go through
 * QuitOutRepository, where a positive returned count becomes Success and anything else Error. The
 * query methods catch and log exceptions, but the insert, update and delete methods that take a
 * model let them propagate.
 */
using Webdiyer.WebControls.Mvc;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Data.IServices;
using MeltaRo.P2P.Data.Model;
using MeltaRo.P2P.Data.Model.Zc;
using System;
using System.Collections.Generic;
using System.Linq;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Data.IServices;

namespace MeltaRo.P2P.Core.Services
{
    public abstract partial class ZCCoreService : CoreServiceBase, ICoreServiceBase, IZCCoreService
    {
        /// <summary>
        /// 判断是否有子节点
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual bool IsExistChild(int id)
        {
            // Matches entries whose FatherId equals id, for example with FatherId values 3, 3 and
            // 5, IsExistChild(3) is true and IsExistChild(4) is false.
            var list = ZCIndustrys.Where(s => s.FatherId == id).OrderByDescending(a => a.AddTime).ToList();
            if (list.Count() > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 行业类型列表
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual OperationResult GetZCIndustryList(int id)
        {
            try
            {
                var list = new List<ZCIndustry>();
                // Returns every industry entry except the one whose Id equals id, newest first, so
                // for id 7 the list holds all entries but entry 7.
                list = ZCIndustrys.Where(s => s.Id != id).OrderByDescending(a => a.AddTime).ToList();
                var operationResult = new OperationResult(OperationResultType.Success, "ok", list);
                return operationResult;
            }
            catch (Exception e)
            {
                // After the exception is logged at debug level, control falls through to the Error
                // result below instead of rethrowing.
                Logger.Debug("GetZCIndustryList" + e.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error");
        }
        /// <summary>
        /// 行业类型列表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="size"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public virtual OperationResult GetZCIndustryList(int id, int size, string name)
        {
            try
            {
                var list = new List<ZCIndustry>();
                // A null or empty name means no text filter, so callers pass null or an empty
                // string to list everything.
                if (string.IsNullOrEmpty(name))
                {
                    // The Id > 0 condition admits every entry with a positive key, and the result
                    // is not paged.
                    list = ZCIndustrys.Where(s => s.Id > 0).OrderByDescending(a => a.AddTime).ToList();
                }
                else
                {
                    // A non-empty name keeps only entries whose IndustryTypeName contains it as a
                    // substring, for example name "ar" matches "Hardware" and "Pharmacy".
                    list = ZCIndustrys.Where(s => s.IndustryTypeName.Contains(name)).OrderByDescending(a => a.AddTime).ToList();
                }
                var operationResult = new OperationResult(OperationResultType.Success, "ok", list);
                return operationResult;
            }
            catch (Exception e)
            {
                Logger.Debug("GetZCIndustryList" + e.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error");
        }
        /// <summary>
        /// 行业类型列表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="size"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public virtual OperationResult GetFatherZCIndustryList(int id, int size, string name, int pid)
        {
            try
            {
                var list = new List<ZCIndustry>();
                // Both branches restrict the result to direct children of pid, so only one level
                // of the tree is returned per call.
                if (string.IsNullOrEmpty(name))
                {
                    // Filtering and newest-first ordering happen before ToPagedList, so page
                    // boundaries follow AddTime order across the whole filtered set.
                    list = ZCIndustrys.Where(s => s.Id > 0 && s.FatherId == pid).OrderByDescending(a => a.AddTime).ToPagedList(id, size);
                }
                else
                {
                    list = ZCIndustrys.Where(s => s.IndustryTypeName.Contains(name) && s.FatherId == pid).OrderByDescending(a => a.AddTime).ToPagedList(id, size);
                }
                var operationResult = new OperationResult(OperationResultType.Success, "ok", list);
                return operationResult;
            }
            catch (Exception e)
            {
                Logger.Debug("GetZCIndustryList" + e.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error");
        }
        /// <summary>
        /// 按Key得到退出回购表
        /// </summary>
        /// <param name="key">主键</param>
        /// <returns>退出回购</returns>
        public virtual OperationResult GetQuitOutById(int key)
        {
            try
            {
                QuitOut model = QuitOutRepository.GetByKey(key);
                // A missing record and an exception both end in the QueryNull result below, so
                // callers cannot tell a failed lookup from an absent key.
                if (model != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), model);
                }
            }
            catch (Exception e)
            {
                Logger.Debug("GetQuitOutById:" + e.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }
        /// <summary>
        /// 插入一条退出回购记录
        /// </summary>
        /// <param name="model">退出回购</param>
        /// <param name="operation">操作人</param>
        /// <returns>指定操作的结果</returns>
        public virtual OperationResult InsertQuitOut(QuitOut model, OperationInfo operation)
        {
            // No try block here, so a repository exception reaches the caller, and the operation
            // argument is not consulted.
            int result = QuitOutRepository.Insert(model);
            // The count returned by Insert decides the outcome, and zero is reported as Error.
            if (result > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }
        /// <summary>
        /// 更新一条退出回购数据  
        /// </summary>
        /// <param name="model">退出回购</param>
        /// <param name="operation">操作人</param>
        /// <returns>指定操作的结果</returns>
        public virtual OperationResult UpdateQuitOut(QuitOut model, OperationInfo operation)
        {
            // The update succeeds only when the repository reports a positive count, and
            // exceptions propagate to the caller.
            int result = QuitOutRepository.Update(model);
            if (result >0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }
        /// <summary>
        /// 更新一条退出回购数据  
        /// </summary>
        /// <param name="id">退出回购id</param>
        /// <param name="propertys">更新列</param>
        /// <param name="operation">操作人</param>
        /// <returns>指定操作的结果</returns>
        public virtual OperationResult UpdateQuitOut(int id, List<UpdateProperty> propertys, OperationInfo operation)
        {
            try
            {
                // Loads the stored record first so that only the listed properties change and the
                // other columns keep their stored values.
                QuitOut model = QuitOutRepository.GetByKey(id);
                if (model != null)
                {
                    // SetValue applies each UpdateProperty to the loaded model, and the result is
                    // sent through the whole-record update so both overloads share one success
                    // rule.
                    QuitOut userModify = model.SetValue(propertys);
                    return UpdateQuitOut(userModify, operation);
                }
            }
            catch (Exception e)
            {
                // Exceptions from SetValue or the inner update are caught here, unlike direct
                // calls to the model overload.
                Logger.Debug("UpdateQuitOut:" + e.ToString());
            }

            // Reached both when the key matches no record and after an exception, so a missing
            // record yields Error rather than QueryNull.
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }
        /// <summary>
        /// 删除退出回购
        /// </summary>
        /// <param name="model">退出回购</param>
        /// <param name="operation">操作人</param>
        /// <returns>指定操作的结果</returns>
        public virtual OperationResult DeleteQuitOut(QuitOut model, OperationInfo operation)
        {
            int result = QuitOutRepository.Delete(model);
            if (result > 0)
            {
                // The third argument carries a fixed success or failure message as data alongside
                // the result type.
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "删除成功");
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "删除失败");
        }
        /// <summary>
        /// 批量删除退出回购
        /// </summary>
        /// <param name="ids">批量主键</param>
        /// <param name="operation">操作人</param>
        /// <returns>指定操作的结果</returns>
        public virtual OperationResult DeleteQuitOut(List<int> ids, OperationInfo operation)
        {
            // Any positive count is treated as success, and the count is not compared with
            // ids.Count.
            int result = QuitOutRepository.Delete(ids);
            if (result > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "批量删除成功");
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "批量删除失败");
        }
        /// <summary>
        /// 退出回购列表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="size"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public virtual OperationResult GetQuitOutList(int id, int size, string name)
        {
            try
            {
                var list = new List<QuitOut>();
                // With no name the query returns every record with a positive Id, paged by id as
                // page index and size as page size.
                if (string.IsNullOrEmpty(name))
                {
                    list = QuitOuts.Where(s => s.Id > 0).OrderByDescending(a => a.AddTime).ToPagedList(id, size);
                }
                else
                {
                    // A non-empty name filters on the ShareRepurchase field by substring before
                    // ordering and paging.
                    list = QuitOuts.Where(s => s.ShareRepurchase.Contains(name)).OrderByDescending(a => a.AddTime).ToPagedList(id, size);
                }
                var operationResult = new OperationResult(OperationResultType.Success, "ok", list);
                return operationResult;
            }
            catch (Exception e)
            {
                Logger.Debug("GetQuitOutList" + e.ToString());
            }
            // Only reached after an exception, because both branches above return a Success
            // result.
            return new OperationResult(OperationResultType.Error, "error");
        }
    }
}
