using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Zc
{
    /// <summary>
    /// 财务报表仓储
    /// </summary>
    public partial interface IFinancialStatementRepository : IBaseRepository<Data.Model.Zc.FinancialStatement, int>
    {    }
}
