using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Auths
{
    /// <summary>
    /// 第三方登录记录仓储
    /// </summary>
    public partial interface IAuthLoginRepository : IBaseRepository<Data.Model.Auths.AuthLogin, System.Guid>
    {    }
}
