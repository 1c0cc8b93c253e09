using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Zc
{
    /// <summary>
    /// 项目店铺仓储
    /// </summary>
    public partial interface IBusinessShopRepository : IBaseRepository<Data.Model.Zc.BusinessShop, int>
    {    }
}
