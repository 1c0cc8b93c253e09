using System.Collections.Generic;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Data.Model.Zc;

namespace MeltaRo.P2P.Core.IServices
{
    public partial interface IZCCoreService
    {

        #region ----销售额

        /// <summary>
        /// 增加销售额
        /// </summary>
        /// <param name="sales"></param>
        /// <returns></returns>
        OperationResult AddSales(Sales sales);

        /// <summary>
        /// Deletes a sales record by key; returns Error when no row was removed or the delete
        /// threw.
        /// </summary>
        OperationResult DeleteSales(int id);


        #endregion


        #region ---领跑者


        #region--- 领跑者名单
        /// <summary>
        /// 增加领跑者名单
        /// </summary>
        /// <param name="termLoansRecord"></param>
        /// <returns></returns>
        OperationResult AddTermLoansRecord(TermLoansRecord termLoansRecord);

        /// <summary>
        /// 获取领跑者名单
        /// </summary>
        /// <returns></returns>
        OperationResult GetTermLoansRecordList(int projectId, int pageIndex = 1, int pageSize = 10, string name = "");


        /// <summary>
        /// 根据id查询领跑者名单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult GetTermLoansRecordById(int id);

        /// <summary>
        /// 更新领跑者名单
        /// </summary>
        /// <param name="termLoansRecord"></param>
        /// <returns></returns>
        OperationResult UpdateTermLoansRecord(TermLoansRecord termLoansRecord);

        /// <summary>
        /// 根据projectid查询领跑者名单
        /// </summary>
        /// <param name="pId"></param>
        /// <returns></returns>
        OperationResult GetTermLoansRecordByProjectId(int pId);
        #endregion

        #region ---领跑者项目

        /// <summary>
        /// 根据项目id list查询项目
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        OperationResult GetProjectListByIds(List<int> ids);

        /// <summary>
        /// 根据项目id list状态投资查询项目
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        OperationResult GetProjectListByIdsAndStatus(List<int?> ids, int status = 0);



        #endregion


        #region ---领投奖励

        /// <summary>
        /// 根据项目id list查询领跑者投资排名
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        OperationResult GetBonusByProjectIds(List<int?> ids);

        /// <summary>
        /// 根据领投奖励id list查询领跑者投资排名详情
        /// </summary>
        /// <param name="bIds"></param>
        /// <returns></returns>
        OperationResult GetBonusDetailsByBonusIdAndUserName(List<int> bIds,string username);
        #endregion


        /// <summary>
        /// 获取专享项目总数量
        /// </summary>
        /// <returns></returns>
        OperationResult GetProductCount();

        #endregion




    }
}
