using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Zc
{
    /// <summary>
    /// 行业分类仓储
    /// </summary>
    public partial interface IZCIndustryRepository : IBaseRepository<Data.Model.Zc.ZCIndustry, int>
    {    }
}
