/*
 * Declares one lookup that maps a rule value, passed as an int, to an int result.
 */
namespace WellaRen.Common.Application.UserPointRule
{
   public interface IUserPointRuleService : WellaRen.Common.Test.IDependency
    {
        int GetPointByRule(int ruleEnum);
    }
}
