using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Zc
{
    /// <summary>
    /// 积分订单仓储
    /// </summary>
    public partial interface IOrdersRepository : IBaseRepository<Data.Model.Zc.Orders, int>
    {    }
}
