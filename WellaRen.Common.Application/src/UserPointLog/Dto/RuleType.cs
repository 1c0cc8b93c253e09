namespace WellaRen.Common.Application.UserPointLog.Dto
{
    /// <summary>
    /// 积分规则（UserPointLog.RuleType、UserPointRule.PointEnum），取值同后台的 UserPointRuleEnum。
    /// </summary>
    public enum RuleType
    {
        /// <summary>
        /// 注册
        /// </summary>
        Register = 2
    }
}
