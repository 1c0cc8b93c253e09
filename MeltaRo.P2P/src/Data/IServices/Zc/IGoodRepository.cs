using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Zc
{
    /// <summary>
    /// 积分商品仓储
    /// </summary>
    public partial interface IGoodRepository : IBaseRepository<Data.Model.Zc.Goods, int>
    {    }
}
