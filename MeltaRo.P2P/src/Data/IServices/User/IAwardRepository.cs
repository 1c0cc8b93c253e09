using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.User
{
    /// <summary>
    /// 奖品仓储
    /// </summary>
    public partial interface IAwardRepository : IBaseRepository<Data.Model.User.Award, int>
    {    }
}
