using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.User
{
    /// <summary>
    /// 活动仓储
    /// </summary>
    public partial interface IActivityRepository : IBaseRepository<Data.Model.User.Activity, int>
    {    }
}
