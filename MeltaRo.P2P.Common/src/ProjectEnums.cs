using System.ComponentModel;

namespace MeltaRo.P2P.Common
{
    /// <summary>
    /// 众筹项目状态。The numbers follow MyEnum.ProjecctStatusEnum (stored in ZCProjects.ProjectStatus);
    /// 复审中, 回执中 and 预热 are review states that the admin pages store in ProjectCheckStatus,
    /// so they take the numbers of the review lists (2 second review, 4 sent back, 3 final review).
    /// </summary>
    public enum ProjectStatus
    {
        [Description("草稿")]
        Stage = 0,

        [Description("融资中")]
        Going = 2,

        [Description("项目结束")]
        End = 9,

        [Description("项目失败")]
        fail = -2,

        [Description("复审中")]
        复审中 = 2,

        [Description("预热")]
        预热 = 3,

        [Description("回执中")]
        回执中 = 4,
    }

    /// <summary>
    /// 众筹项目审核状态，数字沿用 MyEnum.ProjecctCheckStatusEnum
    /// </summary>
    public enum ProjectCheckStatus
    {
        [Description("待审核")]
        Stage = 0,

        [Description("审核成功")]
        Success = 1,

        [Description("审核失败")]
        fail = 4,
    }

    /// <summary>
    /// 红包列表的筛选类型，数字与 UserRedPacket.Type 的存储值对应
    /// </summary>
    public enum RedPacketTypeEnum
    {
        /// <summary>
        /// 已失效
        /// </summary>
        [Description("已失效")]
        Invalid = 20,

        /// <summary>
        /// 当前已过期：按有效期或失效状态筛选
        /// </summary>
        [Description("已过期")]
        Current_Overdue = 40,
    }
}

namespace MeltaRo.P2P.Common.Pay
{
    /// <summary>
    /// 资金方向，与 UserPay.Way 的整数比较
    /// </summary>
    public static class WayType
    {
        /// <summary>
        /// 充值（资金转入）
        /// </summary>
        public const int In = 1;
    }
}
