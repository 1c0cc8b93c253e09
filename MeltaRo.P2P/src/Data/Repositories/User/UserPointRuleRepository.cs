using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.User;

namespace MeltaRo.P2P.Data.Repositories.User
{
    /// <summary>
    /// 积分规则仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IUserPointRuleRepository))]
    public class UserPointRuleRepository : EFRepositoryBase<Data.Model.User.UserPointRule, int>, IUserPointRuleRepository
    {
    }
}
