using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.User;

namespace MeltaRo.P2P.Data.Repositories.User
{
    /// <summary>
    /// 积分日志仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IUserPointLogRepository))]
    public class UserPointLogRepository : EFRepositoryBase<Data.Model.User.UserPointLog, System.Guid>, IUserPointLogRepository
    {
    }
}
