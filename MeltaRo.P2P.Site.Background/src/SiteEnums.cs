namespace MeltaRo.P2P.Site.Background
{
    /// <summary>
    /// Json 结果的 status
    /// </summary>
    public enum ResultFlag
    {
        Success = 1,
        Failed = 0,
        Error = -1
    }

    /// <summary>
    /// 产品众筹列表的项目类别（ZCProjects.Category），即 ProductCategory
    /// </summary>
    public enum ActionStatus
    {
        Search = 1
    }

    /// <summary>
    /// 项目类别（ZCProjects.Category）
    /// </summary>
    public enum ProductCategory
    {
        /// <summary>
        /// 产品众筹
        /// </summary>
        ProductStarup = 1
    }

    /// <summary>
    /// 产品众筹审核状态（ZCProjects.ProjectCheckStatus）：初审通过为 1
    /// </summary>
    public enum ProductAuditStatus
    {
        FirstTrial = 0,
        ReCheck = 1
    }

    /// <summary>
    /// 产品众筹列表按审核状态选取：初审列表、复审列表
    /// </summary>
    public enum ProductTypeSelected
    {
        Product = ProductAuditStatus.FirstTrial,
        ReCheck = ProductAuditStatus.ReCheck
    }

    /// <summary>
    /// 项目状态（ZCProjects.ProjectStatus），即 MeltaRo.P2P.Common.MyEnum.ProjecctStatusEnum 的编号：3 预热中、2 融资中、4 融资完成、-2 失败
    /// </summary>
    public enum ProductStatus
    {
        Preheat = 3,
        Financing = 2,
        Success = 4,
        Fail = -2
    }

    /// <summary>
    /// 查询全部（不限上级）
    /// </summary>
    public enum ResultSet
    {
        Undefined = -1
    }

    /// <summary>
    /// 消息方式（MessageCore.ModeId）：1 短信、2 邮件、3 站内信
    /// </summary>
    public enum MessageModeEnum
    {
        SMS = 1,
        Mobile = 1,
        Mail = 2,
        Email = 2,
        Station = 3,
        Web = 3
    }

    /// <summary>
    /// 消息类型（MessageCore.TypeId）
    /// </summary>
    public enum MessageTypeEnum
    {
        /// <summary>
        /// 提现失败通知
        /// </summary>
        TiXianNotic = 7
    }

    /// <summary>
    /// 提现审核状态（UserWithdraw.CheckStatus）：0 待审核、1 通过、2 拒绝
    /// </summary>
    public enum WithdrawCheckStatusEnum
    {
        Passed = 1,
        Refused = 2
    }

    /// <summary>
    /// 项目星级评价的项目（ProjectStar.ProjectStatus）：会员站评分表单所写的 4 总评、6 口味、7 环境、8 价格
    /// </summary>
    public enum ProjectStarType
    {
        Popular = 4,
        Schedule = 6,
        Performance = 7,
        Demand = 8
    }

    /// <summary>
    /// 红包类型（UserRedPacket.Type）：认购返现红包
    /// </summary>
    public enum BonusTypeEnum
    {
        SubscriptionReturnBonus = 30
    }

    /// <summary>
    /// 项目状态：可以众筹（融资中）
    /// </summary>
    public enum ZcProjectStatus
    {
        可以众筹 = 2
    }

    /// <summary>
    /// 会员状态（Users.StatusNum）
    /// </summary>
    public enum SiteBasicEnum
    {
        Normal = 1
    }

    /// <summary>
    /// 站点枚举
    /// </summary>
    public static class SiteEnum
    {
        /// <summary>
        /// 会员类型（Users.UType）
        /// </summary>
        public enum UsersUserType
        {
            /// <summary>
            /// 平台用户
            /// </summary>
            PingTai = 1
        }
    }
}
