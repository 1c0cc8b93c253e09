using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Zc
{
    /// <summary>
    /// 商品类型仓储
    /// </summary>
    public partial interface IGoodTypeRepository : IBaseRepository<Data.Model.Zc.GoodType, int>
    {    }
}
