using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Authentications
{
    /// <summary>
    /// 认证仓储
    /// </summary>
    public partial interface IAuthenticationRepository : IBaseRepository<Data.Model.Authentications.Authentication, int>
    {    }
}
