using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.User
{
    /// <summary>
    /// 会员积分仓储
    /// </summary>
    public partial interface IUserPointRepository : IBaseRepository<Data.Model.User.UserPoint, int>
    {    }
}
