/*
 * Implements the sales, record list, project, bonus and count operations by wrapping one
 * repository call or query per method in a try/catch and reporting the outcome as an
 * OperationResult. A write counts as successful only when the repository returns a positive
 * number. Reads of a single item or of an id list succeed only when they find a non-null item or a
 * non-empty list. Anything else, including any caught exception, becomes an Error result after the
 * exception text is logged at debug level. Paged listing and the project count succeed even when
 * there are no rows. The calls need no particular order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Data.IServices.Acc;
using MeltaRo.P2P.Data.Model.Acc;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.Model.Pft;
using MeltaRo.P2P.Data.IServices.Mem;
using MeltaRo.P2P.Data.Model.Zc;
using MeltaRo.P2P.Data.IServices.Zc;
using Webdiyer.WebControls.Mvc;

namespace MeltaRo.P2P.Core.Services
{
    /// <summary>
    /// zc核心操作类
    /// </summary>
    public abstract partial class ZCCoreService : CoreServiceBase, Core.IServices.ICoreServiceBase, Core.IServices.IZCCoreService
    {

        #region ---销售额



        public virtual OperationResult AddSales(Sales sales)
        {
            try
            {
                // Insert's return is treated as an affected-row count. A result of 0 falls through
                // to the Error result below, the same as a thrown exception, so callers cannot
                // tell the two apart.
                var result = SalesRepository.Insert(sales);
                if (result > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the caller only sees a generic
                // Error.
                Logger.Debug("AddSales" + ex.ToString());

            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }


        public virtual OperationResult DeleteSales(int id)
        {
            try
            {
                // An id that matches no row makes Delete return 0, which gives Error rather than
                // an exception.
                var result = SalesRepository.Delete(id);
                if (result > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("DeleteSales" + ex.ToString());

            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        #endregion


        #region ---领跑者



        #region---领跑者名单

        public virtual OperationResult AddTermLoansRecord(TermLoansRecord termLoansRecord)
        {
            try
            {
                // This follows the same positive-count rule as AddSales.
                var result = TermLoansRecordRepository.Insert(termLoansRecord);
                if (result > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("AddTermLoansRecord" + ex.ToString());

            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        public virtual OperationResult GetTermLoansRecordList(int projectId, int pageIndex = 1, int pageSize = 10, string name = "")
        {

            List<TermLoansRecord> TermLoansRecordList;
            try
            {
                // Filters by project, puts the newest AddTime first, then pages with a 1-based
                // pageIndex. With pageIndex 2 and pageSize 10 it returns the 11th to 20th newest
                // records. A page past the end gives an empty list that is still returned as
                // Success.
                TermLoansRecordList = TermLoansRecord.Where(m => m.ProjectId == projectId).OrderByDescending(a => a.AddTime).ToPagedList(pageIndex, pageSize).ToList();

                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), TermLoansRecordList
                    );
            }
            catch (Exception ex)
            {
                Logger.Debug("GetTermLoansRecordList:" + ex.ToString());
            }
            // Failure here carries its own fixed message instead of the Error description the
            // other methods use.
            return new OperationResult(OperationResultType.Error, "查询失败");


        }

        public virtual OperationResult GetTermLoansRecordById(int id)
        {
            try
            {
                // GetByKey yields null for an unknown id, and that is reported as Error rather
                // than as Success with no data.
                var result = TermLoansRecordRepository.GetByKey(id);
                if (result != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetTermLoansRecordById" + ex.ToString());

            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 更新领跑者名单
        /// </summary>
        /// <param name="termLoansRecord"></param>
        /// <returns></returns>
        public virtual OperationResult UpdateTermLoansRecord(TermLoansRecord termLoansRecord)
        {
            try
            {
                // The Update result is judged like Insert, so only a positive count is Success.
                var result = TermLoansRecordRepository.Update(termLoansRecord);
                if (result > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateTermLoansRecord" + ex.ToString());

            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 获取领跑者名单by 项目ID
        /// </summary>
        /// <returns></returns>
        public virtual OperationResult GetTermLoansRecordByProjectId(int pId)
        {

            List<TermLoansRecord> list;
            try
            {
                // Unlike GetTermLoansRecordList, this loads every record of the project, unpaged
                // and unordered. An empty result is reported as Error.
                list = TermLoansRecord.Where(m => m.ProjectId == pId).ToList();
                if (list.Count > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), list);

                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetTermLoansRecordByProjectId" + ex.ToString());

            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }


        #endregion

        #region---领跑者项目

        /// <summary>
        /// 根据项目id list查询项目
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public virtual OperationResult GetProjectListByIds(List<int> ids)
        {

            List<ZCProjects> list;
            try
            {


                // Ids with no matching project are simply absent from the list. The result is
                // Error only when none match, which includes an empty ids list.
                list = ZCProjects.Where(m => ids.Contains(m.Id)).ToList();

                if (list.Count > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), list);

                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetProjectListByIds" + ex.ToString());

            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }



        /// <summary>
        /// 根据项目id list和状态查询项目
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public virtual OperationResult GetProjectListByIdsAndStatus(List<int?> ids, int status = 0)
        {

            List<ZCProjects> list;
            try
            {

                list = new List<ZCProjects>();
                // A status of 0 turns off the status filter. Any other value, for example 3, keeps
                // only projects whose ProjectStatus equals 3.
                if (status == 0)//等于0 status 不等投 查询所有
                {
                    list = ZCProjects.Where(m => ids.Contains(m.Id)).ToList();
                }
                else
                {
                    list = ZCProjects.Where(m => ids.Contains(m.Id) && m.ProjectStatus == status).ToList();
                }
               
                if (list.Count > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), list);

                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetProjectListByIdsAndStatus" + ex.ToString());

            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }
        #endregion

        #region---领投奖励
        /// <summary>
        /// 根据项目id list查询领跑者投资排名
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>

      

        public virtual OperationResult GetBonusByProjectIds(List<int?> ids)
        {

            List<Bonus> list;
            try
            {


                // ids holds nullable ints that are matched against each bonus's ProjectId. An
                // empty result, such as from an empty list, is reported as Error.
                list = Bonus.Where(m => ids.Contains(m.ProjectId)).ToList();

                if (list.Count > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), list);

                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetBonusByProjectIds" + ex.ToString());

            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 根据领投奖励id list查询领跑者投资排名
        /// </summary>
        /// <param name="bIds"></param>
        /// <returns></returns>

        public virtual OperationResult GetBonusDetailsByBonusIdAndUserName(List<int> bIds,string username)
        {

            List<BonusDetail> list;
            try
            {
                list = new List<BonusDetail>();
                // Runs one query per bonus id and joins the results in bIds order. For bIds [5, 7]
                // the user's details for BonusNum 5 come before those for 7, and a repeated id
                // adds its details twice.
                foreach (var i in bIds)
                {
                    // Both conditions must hold, so details of other users under the same bonus
                    // are left out.
                    list.AddRange(BonusDetail.Where(m => m.BonusNum == i&& m.UserName == username).ToList());
                }

                if (list.Count > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), list);

                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetBonusDetailsByBonusIdAndUserName" + ex.ToString());

            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }
        #endregion




        /// <summary>
        /// 获取专享项目总数量
        /// </summary>
        /// <returns></returns>
        public virtual OperationResult GetProductCount()
        {
            try
            {
                // Counts every project row with no filter, and a count of zero is still Success.
                int count = ZCProjects.Count();
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), count);

            }
            catch (Exception ex)
            {
                Logger.Debug("GetProductCount" + ex.ToString());

            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }


        #endregion
    }
}
