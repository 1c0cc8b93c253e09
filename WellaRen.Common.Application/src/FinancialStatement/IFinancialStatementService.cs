using WellaRen.Common.Application.FinancialStatement.Dto;
using WellaRen.Common.Test;

namespace WellaRen.Common.Application.FinancialStatement
{
    /// <summary>
    /// 财务报表接口
    /// </summary>
    public interface IFinancialStatementService : IDependency
    {
        /// <summary>
        /// 根据项目Id获取当前财务信息
        /// </summary>
        /// <param name="projectId">项目id</param>
        /// <returns>财务信息</returns>
        OutputFinancialStatement GetFinancialStatementById(int projectId, int periodsId);
    }
}
