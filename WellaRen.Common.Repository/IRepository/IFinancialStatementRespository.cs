/*
 * Declares one read returning a FinancialStatement chosen by two keys, an int project id and an
 * int periods id.
 */
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by FinancialStatementRespository.
    /// </summary>
    public interface IFinancialStatementRespository : IDependency
    {
        FinancialStatement GetFinancialStatementById(int projectId, int periodsId);
    }
}
