using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Zc
{
    /// <summary>
    /// 产品订单仓储
    /// </summary>
    public partial interface IProductOrdersRepository : IBaseRepository<Data.Model.Zc.ProductOrders, int>
    {    }
}
