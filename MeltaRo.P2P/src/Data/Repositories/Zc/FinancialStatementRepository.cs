using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Zc;

namespace MeltaRo.P2P.Data.Repositories.Zc
{
    /// <summary>
    /// 财务报表仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IFinancialStatementRepository))]
    public class FinancialStatementRepository : EFRepositoryBase<Data.Model.Zc.FinancialStatement, int>, IFinancialStatementRepository
    {
    }
}
