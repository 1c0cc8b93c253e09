using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.User
{
    /// <summary>
    /// 登录日志仓储
    /// </summary>
    public partial interface ILoginLogRepository : IBaseRepository<Data.Model.User.LoginLog, System.Guid>
    {    }
}
