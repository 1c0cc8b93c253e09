/*
 * Wraps data access for project bonuses and their detail rows, financial statements, project star
 * ratings, orders and sales in a uniform OperationResult shape, so that exceptions raised inside
 * these members are caught rather than passed to callers. Each method runs one repository insert,
 * update, delete or key lookup, or one filtered query, inside a try block. It logs any exception
 * at debug level, prefixed with the method's name, and falls through to an Error result. Writes
 * count as success only when the repository returns a positive number, and single-row lookups only
 * when a row is found. The period, bonus, bonus-detail, star-by-project and unpaged order queries
 * treat an empty list as Error, while the paged queries and the full star list return Success with
 * a list that may be empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Data.IServices;
using MeltaRo.P2P.Data.Model;
using System.Linq.Expressions;

using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Data.IServices;
using MeltaRo.P2P.Data.IRepositories;

using Webdiyer.WebControls.Mvc;
using MeltaRo.P2P.Data.Model.Zc;
using MeltaRo.P2P.Data.IServices.Zc;
using MeltaRo.P2P.Data.Model.Enum;

namespace MeltaRo.P2P.Core.Services
{
    public abstract partial class ZCCoreService : CoreServiceBase, IZCCoreService
    {
        /// <summary>
        /// 添加分红项目详情
        /// </summary>
        /// <param name="bonusDetail"></param>
        /// <returns></returns>
        public virtual OperationResult AddBonusDetail(List<BonusDetail> bonusDetail)
        {
            // Any exception from the batch insert is caught below, so a failed insert reaches the
            // caller only as an Error result, with the exception written to the log.
            try
            {
                // The whole list goes to the repository in a single Insert call; only a positive
                // return counts as success, and a zero or negative return falls through to the
                // same Error result as an exception.
                var temp = this.BonusDetailProjectRepository.Insert(bonusDetail, true);
                if (temp > 0)
                {
                    // Success carries no data here; the caller receives only the status and its
                    // description.
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception ex)
            {
                // The exception text is appended directly after the method name, with no
                // separator.
                Logger.Debug("AddBonusDetail" + ex.ToString());
            }
            // This is the shared failure exit for both a non-positive insert count and a caught
            // exception, so the caller cannot tell these two cases apart.
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 添加项目分红
        /// </summary>
        /// <param name="bonus"></param>
        /// <returns></returns>
        public virtual OperationResult AddBonus(Bonus bonus)
        {
            try
            {
                // Same pattern as the batch insert above, but for a single Bonus entity; only a
                // positive return from Insert counts as success.
                var temp = this.BonusRepository.Insert(bonus, true);
                if (temp > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("AddBonus" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 修改项目分红
        /// </summary>
        /// <param name="bonus"></param>
        /// <returns></returns>
        public virtual OperationResult UpdateBonus(Bonus bonus)
        {
            try
            {
                // The caller's Bonus is passed straight to Update; a zero or negative return is
                // reported as Error, just as a thrown exception is.
                var temp = this.BonusRepository.Update(bonus, true);
                if (temp > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateBonus" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 根据ID查询分红
        /// </summary>
        /// <returns></returns>
        public virtual OperationResult GetBonusById(int bonusId)
        {
            try
            {
                // Looks the bonus up by primary key; a null result and an exception both end in
                // Error, so a missing ID is reported as a failure rather than as an empty success.
                var temp = this.BonusRepository.GetByKey(bonusId);
                if (temp != null)
                {
                    // The found entity travels back as the result's data, so callers read it from
                    // the result rather than from a return value.
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), temp);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetBonusById" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 根据项目id获得是第几期的分红
        /// </summary>
        /// <param name="pId"></param>
        /// <returns></returns>
        public virtual OperationResult GetPeriodsByProjectIdAndYear(int pId, string year)
        {
            try
            {
                // Matches project and BonusYear by exact string equality, then sorts by
                // BonusEndTime descending so the period that ends latest comes first; for example,
                // periods ending in March and June of the same year return June first.
                var temp = this.Bonus.Where(m => m.ProjectId == pId && m.BonusYear == year).OrderByDescending(m=>m.BonusEndTime).ToList();
                // An empty list is reported as Error, not as an empty Success, so callers must
                // check the result type before reading the data.
                if (temp.Count > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), temp);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetPeriodsByProjectIdAndYear" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 添加财务报表
        /// </summary>
        /// <param name="financialStatement"></param>
        /// <returns></returns>
        public virtual OperationResult AddFinancialStatement(FinancialStatement financialStatement)
        {
            try
            {
                // One statement is inserted per call; a non-positive repository return or an
                // exception both produce the Error result below.
                var temp = this.FinancialStatementRepository.Insert(financialStatement, true);
                if (temp > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("AddFinancialStatement" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 获得project项目某期的财务报表
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="periodsId"></param>
        /// <returns></returns>
        public virtual OperationResult GetFinancialByProjectIdAndPeriodsId(int projectId, int periodsId)
        {
            try
            {
                // No ordering is applied before FirstOrDefault, so if several statements share the
                // same project and period, this method does not determine which one comes back.
                var temp = FinancialStatements.FirstOrDefault(m => m.ProjectId == projectId && m.PeriodsId == periodsId);
                if (temp != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), temp);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetFinancialByProjectIdAndPeriodsId" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 获得项目的分红（所有期数）
        /// </summary>
        /// <param name="pId"></param>
        /// <returns></returns>
        public virtual OperationResult GetBonusByProjectId(int pId)
        {
            try
            {
                // Returns every bonus row for the project, across all years and unordered; a
                // project with no bonuses gets Error.
                var temp = this.Bonus.Where(m => m.ProjectId == pId).ToList();
                if (temp.Count > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), temp);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetBonusByProjectId" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 根据bonus表的id去查询，返回bonusDetail项目分红所有条目
        /// </summary>
        /// <param name="bonusIds"></param>
        /// <returns></returns>
        public virtual OperationResult GetBonusDetailsByBonusId(List<int?> bonusIds)
        {
            try
            {
                // Keeps each detail whose BonusNum appears in the given IDs. For example, IDs {3,
                // 5} return the details with BonusNum 3 or 5. Each row appears at most once even
                // if an ID is repeated, and an empty ID list matches nothing and therefore ends in
                // Error.
                var temp = this.BonusDetail.Where(m => bonusIds.Contains(m.BonusNum)).ToList();
                if (temp.Count > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), temp);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetBonusDetailsByBonusId" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 根据项目ID查询星级
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public virtual OperationResult GetProjectStarByProjectId(int pid)
        {
            try
            {
                // Collects every star row for the project rather than just one; when the project
                // has none, the result is Error.
                var temp = this.ProjectStars.Where(m => m.ProjectId == pid).ToList();
                if (temp.Count > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), temp);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetProjectStarByProjectId" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 获取项目星级列表（带分页）
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public OperationResult GetProjectStarList(int pageIndex, int pageSize)
        {
            // Sorts all star rows by AddTime, newest first, and takes one page; with pageIndex 2
            // and pageSize 10, this gives the 11th to 20th newest rows. Unlike the by-project
            // lookup, an empty page still returns Success.
            try
            {
                //查询所有
                IQueryable<ProjectStar> listAllProject = this.ProjectStarRepository.Entities;

                //得到结果集列表
                List<ProjectStar> list = listAllProject.OrderByDescending(a => a.AddTime).ToPagedList(pageIndex, pageSize);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetProjectStarList:" + ex.ToString());
            }

            // The (string)null cast selects the constructor overload that takes a data argument;
            // this failure path uses the fixed message text instead of the enum description.
            return new OperationResult(OperationResultType.Error, "查询失败", (string)null);
        }

        /// <summary>
        /// 获取项目星级列表（不带分页）
        /// </summary>
        /// <returns></returns>
        public OperationResult GetProjectStarList()
        {
            // Loads every star row at once, sorted newest AddTime first and without paging; an
            // empty table still yields Success with an empty list.
            try
            {
                //查询所有
                IQueryable<ProjectStar> listAllProject = this.ProjectStarRepository.Entities;

                //得到结果集列表
                List<ProjectStar> list = listAllProject.OrderByDescending(a => a.AddTime).ToList();
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetProjectStarList:" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, "查询失败", (string)null);
        }

        /// <summary>
        /// Pages orders newest OrderTime first, optionally narrowed to receivers whose name
        /// contains the search text.
        /// </summary>
        public OperationResult GetOrdersList(int pageIndex, int pageSize, string name)
        {

            try
            {
                //查询所有

                List<Orders> list = new List<Orders>();
                // A null or empty name skips the filter entirely; otherwise "Li" matches any
                // ReceiveName that contains "Li" anywhere.
                if (!String.IsNullOrEmpty(name))
                {
                    // The filter is applied before ordering and paging, so the page covers only
                    // the matching orders.
                    list = this.OrdersRepository.Entities.Where(s => s.ReceiveName.Contains(name)).OrderByDescending(a => a.OrderTime).ToPagedList(pageIndex, pageSize);
                }
                else {
                    list = this.OrdersRepository.Entities.OrderByDescending(a => a.OrderTime).ToPagedList(pageIndex, pageSize);
                }
               
                // Success is returned even when the requested page holds no orders.
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetOrdersList:" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, "查询失败", (string)null);
        }

        public virtual OperationResult GetOrdersById(int id)
        {
            try
            {
                // Looks the order up by key; a missing order or a thrown exception both produce
                // Error.
                Orders temp = this.OrdersRepository.GetByKey(id);
                if (temp != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), temp);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetOrdersById" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        public virtual OperationResult UpdateOrders(Orders o)
        {
            try
            {
                // On success, Update's return value is passed back as the result data, unlike
                // UpdateBonus and UpdateSales, which return no data.
                int temp = this.OrdersRepository.Update(o, true);
                if (temp > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), temp);
                }
            }
            catch (Exception ex)
            {

                // The failure path below uses fixed message text with a null data argument, not
                // the enum description.
                Logger.Debug("UpadteOrders:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "修改失败", (string)null);
        }

        public virtual OperationResult DeleteOrders(int id)
        {
            try
            {
                // Deletes by key; a positive return counts as success and is handed back as the
                // result data.
                int temp = this.OrdersRepository.Delete(id, true);
                if (temp > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), temp);
                }
            }
            catch (Exception ex)
            {

                Logger.Debug("DeleteOrders:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "删除失败", (string)null);
        }

        public virtual OperationResult GetOrdersList()
        {
            try
            {
                // Materializes all orders without ordering or paging; unlike the paged overload,
                // an empty table is reported here as Error.
                List<Orders> temp = this.OrdersRepository.Entities.ToList();
                if (temp.Count > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), temp);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetOrdersList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "查询失败", (string)null);
        }

        /// <summary>
        /// 根据项目ID获取销售情况（带分页）
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public virtual OperationResult GetSalesList(int projectId, int pageIndex = 1, int pageSize = 10, string name = "")
        {
            try
            {
                // The query is restricted to the project before sorting, so paging counts only
                // this project's sales.
                IQueryable<Sales> listAllProject = this.SalesRepository.Entities.Where(m=>m.ProjectId==projectId);

                // This initial empty list is always replaced by the paged query on the next line.
                List<Sales> list = new List<Sales>();
                    // Sorts by AddTime, newest first; the defaults of pageIndex 1 and pageSize 10
                    // give the project's ten most recent sales.
                    list = listAllProject.OrderByDescending(a => a.AddTime).ToPagedList(pageIndex, pageSize);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetSalesList:" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, "查询失败", (string)null);
        }

        /// <summary>
        /// 根据ID查询销售情况
        /// </summary>
        /// <returns></returns>
        public virtual OperationResult GetSalesById(int id)
        {
            try
            {
                // Looks up a single sales row by key; not found and exception both end in Error.
                var temp = this.SalesRepository.GetByKey(id);
                if (temp != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), temp);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetSalesById" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 修改销售情况
        /// </summary>
        /// <param name="sales"></param>
        /// <returns></returns>
        public virtual OperationResult UpdateSales(Sales sales)
        {
            try
            {
                // A non-positive return from Update is reported as Error, the same as a thrown
                // exception, and success carries no data.
                var temp = this.SalesRepository.Update(sales, true);
                if (temp > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateSales" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

    }
}
