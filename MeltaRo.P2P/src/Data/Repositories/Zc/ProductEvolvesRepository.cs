using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Zc;

namespace MeltaRo.P2P.Data.Repositories.Zc
{
    /// <summary>
    /// 产品进展仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IProductEvolvesRepository))]
    public class ProductEvolvesRepository : EFRepositoryBase<Data.Model.Zc.ProductEvolves, int>, IProductEvolvesRepository
    {
    }
}
