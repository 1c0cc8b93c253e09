using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.User
{
    /// <summary>
    /// 积分日志仓储
    /// </summary>
    public partial interface IUserPointLogRepository : IBaseRepository<Data.Model.User.UserPointLog, System.Guid>
    {    }
}
