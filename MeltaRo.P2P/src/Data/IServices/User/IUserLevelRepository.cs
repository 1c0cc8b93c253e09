using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.User
{
    /// <summary>
    /// 会员等级仓储
    /// </summary>
    public partial interface IUserLevelRepository : IBaseRepository<Data.Model.User.UserLevel, int>
    {    }
}
