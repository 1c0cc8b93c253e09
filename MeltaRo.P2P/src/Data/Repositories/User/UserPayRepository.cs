using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.User;

namespace MeltaRo.P2P.Data.Repositories.User
{
    /// <summary>
    /// 充值记录仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IUserPayRepository))]
    public class UserPayRepository : EFRepositoryBase<Data.Model.User.UserPay, int>, IUserPayRepository
    {
    }
}
