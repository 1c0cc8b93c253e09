using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.User;

namespace MeltaRo.P2P.Data.Repositories.User
{
    /// <summary>
    /// 会员仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IUsersRepository))]
    public class UsersRepository : EFRepositoryBase<Data.Model.User.Users, int>, IUsersRepository
    {
    }
}
