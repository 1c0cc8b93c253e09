using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Zc;

namespace MeltaRo.P2P.Data.Repositories.Zc
{
    /// <summary>
    /// 积分商品仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IGoodRepository))]
    public class GoodRepository : EFRepositoryBase<Data.Model.Zc.Goods, int>, IGoodRepository
    {
    }
}
