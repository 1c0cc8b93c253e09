namespace WellaRen.Common.Application.MessageCore.Dto
{
    /// <summary>
    /// 消息类型（MessageCore.TypeId），取值同后台的 EnumMessageTypes。
    /// </summary>
    public enum RuleType
    {
        /// <summary>
        /// 注册会员
        /// </summary>
        Messaging = 1
    }

    /// <summary>
    /// 发送方式（MessageCore.ModeId），取值同后台的 EnumMessageMode。
    /// </summary>
    public enum FeeType
    {
        /// <summary>
        /// 手机短信
        /// </summary>
        Free = 1
    }
}
