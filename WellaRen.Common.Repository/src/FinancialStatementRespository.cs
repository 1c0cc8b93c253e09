/*
 * Finds the financial statement for one project in one period. Both ids must match; when several
 * rows share the pair only the first one returned is used, and the result is null when none match.
 */
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.Test;
using System.Linq;

namespace WellaRen.Common.Repository
{
    ///   <summary>
    /// 财务报表DAL类
    /// </summary>
    public class FinancialStatementRespository : WellaRen.Common.RepositoryBase.Repository<FinancialStatement>, IFinancialStatementRespository, IDependency
    {
        /// <summary>
        /// 根据阶段id和项目id
        /// </summary>
        public FinancialStatement GetFinancialStatementById(int projectId, int periodsId)
        {
            return GetList(m => m.ProjectId == projectId && m.PeriodsId == periodsId).ToList().FirstOrDefault();
        }
    }
}
