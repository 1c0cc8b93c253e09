/*
 * Reads one financial statement for a project and period from the repository and maps it to
 * OutputFinancialStatement with AutoMapper.
 */
using AutoMapper;
using WellaRen.Common.Application.FinancialStatement.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.FinancialStatement
{
    /// <summary>
    /// 财务报表：按项目与期数读取。
    /// </summary>
    public class FinancialStatementService : IFinancialStatementService
    {
        private IFinancialStatementRespository _financialStatement;

        public FinancialStatementService(IFinancialStatementRespository financialStatement)
        {
            this._financialStatement = financialStatement;
        }

        /// <summary>
        /// The name says ById, but two keys select the statement. They go to the repository in the
        /// order projectId, then periodsId, so swapping the arguments selects a different record.
        /// </summary>
        public OutputFinancialStatement GetFinancialStatementById(int projectId, int periodsId)
        {
            Mapper.CreateMap<Models.FinancialStatement, OutputFinancialStatement>();
            return Mapper.Map<Models.FinancialStatement, OutputFinancialStatement>(_financialStatement.GetFinancialStatementById(projectId, periodsId));
        }
    }
}
