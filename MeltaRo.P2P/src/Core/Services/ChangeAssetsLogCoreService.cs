/*
 * Records and totals asset-change log entries through a repository that MEF fills via [Import].
 * Inserting reports Success only when the repository returns a positive count. Totals apply a
 * caller-supplied filter and sum selector, returning 0 when no entry matches.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using MeltaRo.P2P.Data.Model.User;
using MeltaRo.P2P.Component;
using System.ComponentModel.Composition;
using MeltaRo.P2P.Data.IServices.User;
using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using Webdiyer.WebControls.Mvc;

namespace MeltaRo.P2P.Core.Services
{
    public class ChangeAssetsLogCoreService : CoreServiceBase, IChangeAssetsLogCoreService
    {
        [Import]
        protected IChangeAssetsLogRepository ChangeAssetsLogRepository { get; set; }

        /// <summary>
        /// 获取金额变动实体集合
        /// </summary>
        public IQueryable<ChangeAssetsLog> ChangeAssetsLog
        {
            get
            {
                return ChangeAssetsLogRepository.Entities;
            }
        }

        /// <summary>
        /// 添加金额变动
        /// </summary>
        public OperationResult InsertChangeAssetsLog(ChangeAssetsLog model)
        {
            // Unlike the book-project insert, nothing catches a repository exception here, so it
            // propagates to the caller.
            int result = this.ChangeAssetsLogRepository.Insert(model, true);
            if (result > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 查询指定金额总额
        /// </summary>
        public decimal GetChangeAssetsLogData(Expression<Func<ChangeAssetsLog, bool>> where, Expression<Func<ChangeAssetsLog, decimal>> sum)
        {
            // Existence probe: the filter runs once to see whether any entry matches before
            // summing.
            var Fanun = this.ChangeAssetsLogRepository.Entities.Where(where).FirstOrDefault();
            if (Fanun != null)
            {
                // The same filter runs a second time to compute the sum over the matching entries.
                return this.ChangeAssetsLogRepository.Entities.Where(where).Sum(sum);
            }
            // No matching entry yields 0, so the sum never runs over an empty set.
            return 0;

        }
    }
}
