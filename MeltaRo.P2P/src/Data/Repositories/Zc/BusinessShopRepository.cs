using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Zc;

namespace MeltaRo.P2P.Data.Repositories.Zc
{
    /// <summary>
    /// 项目店铺仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IBusinessShopRepository))]
    public class BusinessShopRepository : EFRepositoryBase<Data.Model.Zc.BusinessShop, int>, IBusinessShopRepository
    {
    }
}
