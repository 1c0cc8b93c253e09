using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Zc;

namespace MeltaRo.P2P.Data.Repositories.Zc
{
    /// <summary>
    /// 行业分类仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IZCIndustryRepository))]
    public class ZCIndustryRepository : EFRepositoryBase<Data.Model.Zc.ZCIndustry, int>, IZCIndustryRepository
    {
    }
}
