using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.User;

namespace MeltaRo.P2P.Data.Repositories.User
{
    /// <summary>
    /// 会员积分仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IUserPointRepository))]
    public class UserPointRepository : EFRepositoryBase<Data.Model.User.UserPoint, int>, IUserPointRepository
    {
    }
}
