using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Auths
{
    /// <summary>
    /// 第三方登录仓储
    /// </summary>
    public partial interface IAuthRepository : IBaseRepository<Data.Model.Auths.Auth, int>
    {    }
}
