using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.User
{
    /// <summary>
    /// 积分规则仓储
    /// </summary>
    public partial interface IUserPointRuleRepository : IBaseRepository<Data.Model.User.UserPointRule, int>
    {    }
}
