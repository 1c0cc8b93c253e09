/*
 * Adds ChangeAssetsLog entries and totals a chosen decimal column over them.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Data.Model.User;
using Webdiyer.WebControls.Mvc;

namespace MeltaRo.P2P.Core.IServices
{
    /// <summary>
    /// Both the filter and the summed column arrive as expressions, and the total comes back as a
    /// bare decimal, not wrapped in an OperationResult.
    /// </summary>
    public interface IChangeAssetsLogCoreService
    {
        /// <summary>
        /// 添加金额变动
        /// </summary>
        OperationResult InsertChangeAssetsLog(ChangeAssetsLog model);

        /// <summary>
        /// 查询指定金额总额
        /// </summary>
        decimal GetChangeAssetsLogData(Expression<Func<ChangeAssetsLog, bool>> where, Expression<Func<ChangeAssetsLog, decimal>> sum);
    }
}
