using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.User
{
    /// <summary>
    /// 会员仓储
    /// </summary>
    public partial interface IUsersRepository : IBaseRepository<Data.Model.User.Users, int>
    {    }
}
