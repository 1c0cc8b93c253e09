using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Zc;

namespace MeltaRo.P2P.Data.Repositories.Zc
{
    /// <summary>
    /// 产品订单仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IProductOrdersRepository))]
    public class ProductOrdersRepository : EFRepositoryBase<Data.Model.Zc.ProductOrders, int>, IProductOrdersRepository
    {
    }
}
