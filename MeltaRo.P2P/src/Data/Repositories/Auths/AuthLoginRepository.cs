using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Auths;

namespace MeltaRo.P2P.Data.Repositories.Auths
{
    /// <summary>
    /// 第三方登录记录仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IAuthLoginRepository))]
    public class AuthLoginRepository : EFRepositoryBase<Data.Model.Auths.AuthLogin, System.Guid>, IAuthLoginRepository
    {
    }
}
