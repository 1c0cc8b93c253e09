namespace WellaRen.Common.Background.Extensions
{
    /// <summary>
    /// 积分规则（UserPointRule.PointEnum 与 UserPointLog.RuleType 的取值）。1-8 已由签到、注册、投资、
    /// 邮箱认证、身份验证、项目评论、邀请好友等使用，抽奖接在其后。
    /// </summary>
    public enum PointEnum
    {
        /// <summary>
        /// 砸金蛋抽奖消耗积分
        /// </summary>
        LotteryDraw = 9,
        /// <summary>
        /// 抽奖获得积分
        /// </summary>
        LotteryDrawadd = 10
    }

    /// <summary>
    /// 抽奖活动：值为转盘上的奖项个数（每格 45 度，共 8 格）
    /// </summary>
    public enum AwardEnum
    {
        /// <summary>
        /// 砸金蛋
        /// </summary>
        LotteryDraw = 8
    }

    /// <summary>
    /// 奖项类别（Award.AwardTypeId）
    /// </summary>
    public enum AwardTypeEnum
    {
        /// <summary>
        /// 积分奖：奖项名称中的数字即获得的积分
        /// </summary>
        ChouJiangName = 2
    }
}
