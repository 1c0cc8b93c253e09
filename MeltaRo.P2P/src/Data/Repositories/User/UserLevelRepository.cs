using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.User;

namespace MeltaRo.P2P.Data.Repositories.User
{
    /// <summary>
    /// 会员等级仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IUserLevelRepository))]
    public class UserLevelRepository : EFRepositoryBase<Data.Model.User.UserLevel, int>, IUserLevelRepository
    {
    }
}
