using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Authentications;

namespace MeltaRo.P2P.Data.Repositories.Authentications
{
    /// <summary>
    /// 认证仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IAuthenticationRepository))]
    public class AuthenticationRepository : EFRepositoryBase<Data.Model.Authentications.Authentication, int>, IAuthenticationRepository
    {
    }
}
