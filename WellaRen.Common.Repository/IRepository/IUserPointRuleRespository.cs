/*
 * Declares one read returning an int point value for a rule passed as an int ruleEnum.
 */
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// 积分规则Respository(UserPointRuleRespository)
    /// </summary>
    public interface IUserPointRuleRespository : IDependency
    {
        int GetPointByRule(int ruleEnum);
    }
}
