/*
 * Gives the site layer access to the balance-change log as the public MEF export for
 * IChangeAssetsLogSiteService. Its two methods forward to ChangeAssetsLogCoreService: one inserts
 * a log entry, and the other totals a chosen decimal over matching entries.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Core.Services;
using MeltaRo.P2P.Data.Model.User;
using MeltaRo.P2P.Site.IServices;

namespace MeltaRo.P2P.Site.Services
{
    /// <summary>
    /// 用户余额变动日志
    /// </summary>
    [Export(typeof(IChangeAssetsLogSiteService))]
    public class ChangeAssetsLogSiteService : ChangeAssetsLogCoreService, IChangeAssetsLogSiteService
    {
        #region 实现接口


        #region 插入某条数据，返回插入之后的实体
        /// <summary>
        /// 插入某条数据，返回插入之后的实体
        /// </summary>
        public OperationResult InsertChangeAssetsLog(MeltaRo.P2P.Data.Model.User.ChangeAssetsLog model)
        {
            // The entity goes to the base insert unchanged, and the base's result is returned as
            // is.
            return base.InsertChangeAssetsLog(model);
        }
        #endregion
        #region 根据条件查询日志中的数据总和
        /// <summary>
        /// 根据条件查询日志中的数据总和
        /// </summary>
        /// <param name="where">查询的条件</param>
        /// <param name="sum">需要查询求和的数据</param>
        public decimal GetChangeAssetsLogData(Expression<Func<ChangeAssetsLog, bool>> where, Expression<Func<ChangeAssetsLog, decimal>> sum)
        {
            // The where predicate picks the log rows and sum selects the decimal to add up. The
            // base returns the total as a plain decimal, not wrapped in an OperationResult.
            return base.GetChangeAssetsLogData(where, sum);
        }
        #endregion

        #endregion
    }
}
