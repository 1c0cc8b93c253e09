using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Zc;

namespace MeltaRo.P2P.Data.Repositories.Zc
{
    /// <summary>
    /// 积分订单仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IOrdersRepository))]
    public class OrdersRepository : EFRepositoryBase<Data.Model.Zc.Orders, int>, IOrdersRepository
    {
    }
}
