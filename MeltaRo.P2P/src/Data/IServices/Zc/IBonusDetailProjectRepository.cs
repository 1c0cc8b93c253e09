using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Zc
{
    /// <summary>
    /// 分红明细仓储
    /// </summary>
    public partial interface IBonusDetailProjectRepository : IBaseRepository<Data.Model.Zc.BonusDetail, int>
    {    }
}
