using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Zc;

namespace MeltaRo.P2P.Data.Repositories.Zc
{
    /// <summary>
    /// 销售额仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(ISalesRepository))]
    public class SalesRepository : EFRepositoryBase<Data.Model.Zc.Sales, int>, ISalesRepository
    {
    }
}
