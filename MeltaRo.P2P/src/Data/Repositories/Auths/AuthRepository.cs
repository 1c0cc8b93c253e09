using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Auths;

namespace MeltaRo.P2P.Data.Repositories.Auths
{
    /// <summary>
    /// 第三方登录仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IAuthRepository))]
    public class AuthRepository : EFRepositoryBase<Data.Model.Auths.Auth, int>, IAuthRepository
    {
    }
}
