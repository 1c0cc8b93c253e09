/*
 * Declares the site contract for writing asset-change log entries and for summing a chosen decimal
 * field over the log rows that match a filter.
 */
using System;
using System.Linq.Expressions;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Core.Services;
using MeltaRo.P2P.Data.Model.User;

namespace MeltaRo.P2P.Site.IServices
{
    /// <summary>
    /// The sum member returns a bare decimal rather than an OperationResult like the insert does.
    /// </summary>
    public interface IChangeAssetsLogSiteService
    {
        /// <summary>
        /// 插入某条数据，返回插入之后的实体
        /// </summary>
        OperationResult InsertChangeAssetsLog(MeltaRo.P2P.Data.Model.User.ChangeAssetsLog model);

        /// <summary>
        /// 根据条件查询日志中的数据总和
        /// </summary>
        /// <param name="where">查询的条件</param>
        /// <param name="sum">需要查询求和的数据</param>
        decimal GetChangeAssetsLogData(Expression<Func<ChangeAssetsLog, bool>> where, Expression<Func<ChangeAssetsLog, decimal>> sum);
    }
}
