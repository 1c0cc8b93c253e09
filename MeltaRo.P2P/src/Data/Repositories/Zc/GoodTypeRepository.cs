using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Zc;

namespace MeltaRo.P2P.Data.Repositories.Zc
{
    /// <summary>
    /// 商品类型仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IGoodTypeRepository))]
    public class GoodTypeRepository : EFRepositoryBase<Data.Model.Zc.GoodType, int>, IGoodTypeRepository
    {
    }
}
