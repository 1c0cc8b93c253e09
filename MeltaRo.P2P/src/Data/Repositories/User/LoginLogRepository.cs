using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.User;

namespace MeltaRo.P2P.Data.Repositories.User
{
    /// <summary>
    /// 登录日志仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(ILoginLogRepository))]
    public class LoginLogRepository : EFRepositoryBase<Data.Model.User.LoginLog, System.Guid>, ILoginLogRepository
    {
    }
}
