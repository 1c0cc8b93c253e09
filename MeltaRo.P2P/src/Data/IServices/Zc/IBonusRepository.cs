using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Zc
{
    /// <summary>
    /// 分红仓储
    /// </summary>
    public partial interface IBonusRepository : IBaseRepository<Data.Model.Zc.Bonus, int>
    {    }
}
