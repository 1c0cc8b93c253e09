using System;

namespace MeltaRo.P2P.Site.Models.Background
{
    /// <summary>
    /// 会员详情中的一条预约认购
    /// </summary>
    public class SubscriptionMode
    {
        /// <summary>
        /// 认购份数
        /// </summary>
        public int Num { get; set; }

        /// <summary>
        /// 认购时间
        /// </summary>
        public DateTime SubscriptionTime { get; set; }

        /// <summary>
        /// 认购会员
        /// </summary>
        public string User { get; set; }

        /// <summary>
        /// 项目名称
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 认购金额
        /// </summary>
        public decimal Money { get; set; }

        /// <summary>
        /// 使用的红包金额
        /// </summary>
        public decimal RedPacketMoney { get; set; }
    }
}
