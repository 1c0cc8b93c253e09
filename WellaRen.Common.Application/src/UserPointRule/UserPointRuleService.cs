/*
 * Looks up the points granted for a rule by passing the rule's integer straight to the injected
 * repository.
 */
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.UserPointRule
{
    /// <summary>
    /// 积分规则：按规则（UserPointLog.Dto.RuleType 的整数值）取积分数。
    /// </summary>
    public class UserPointRuleService : IUserPointRuleService
    {
        private IUserPointRuleRespository _userPointRule;

        public UserPointRuleService(IUserPointRuleRespository userPointRule)
        {
            this._userPointRule = userPointRule;
        }

        /// <summary>
        /// Passing (int)RuleType.Register, that is 2, asks for the registration rule.
        /// </summary>
        public int GetPointByRule(int ruleEnum)
        {
            return _userPointRule.GetPointByRule(ruleEnum);
        }
    }
}
