/*
 * Declares send channels, cache-add and cache-expiry modes, and message kinds as enums whose
 * Description attributes hold display text.
 */
using System.ComponentModel;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MeltaRo.P2P.Common
{
    /// <summary>
    /// 发送方式
    /// </summary>
    public enum SendTo
    {
        [Description("站内信")]
        Message = 1,

        [Description("短信")]
        Mobile = 2,

        [Description("邮件")]
        Email = 3,

        /// <summary>
        /// Combinations are separate values, not bit flags: Message | Email gives 3, which is
        /// Email, so compare whole values instead of testing bits.
        /// </summary>
        [Description("站内信和邮件")]
        MessageOrEmail = 4,

        [Description("站内信和短信")]
        MessageOrMobile = 5,

        [Description("邮件和短信")]
        MobileOrEmail = 6,

        [Description("全部发送")]
        All = 7,
    }

    /// <summary>
    /// 添加缓存方式
    /// </summary>
    public enum addCacheEnum
    {
        /// <summary>
        /// Zero, so a default-initialised value of this type means recover.
        /// </summary>
        recover = 0,
        norecover = 1,
    }

    /// <summary>
    /// 缓存过期方式
    /// </summary>
    public enum timeExpirationEnum
    {
        /// <summary>
        /// Zero, so a default-initialised value of this type means absolute.
        /// </summary>
        absolute = 0,
        slipping = 1,
    }
}

namespace MeltaRo.P2P.Common.MyEnum
{
    /// <summary>
    /// 消息枚举
    /// </summary>
    public enum MessageEnum
    {
        /// <summary>
        /// 文本消息
        /// </summary>
        [Description("文本消息")]
        Text = 1,

        /// <summary>
        /// 后台登陆验证码
        /// </summary>
        [Description("后台登陆验证码")]
        ValidateAdminLoginCode = 2,
    }

}
