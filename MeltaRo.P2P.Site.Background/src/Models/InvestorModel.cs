using System;

namespace MeltaRo.P2P.Site.Models.Background
{
    /// <summary>
    /// 充值记录导出（Excel）的一行
    /// </summary>
    public class InvestorModel
    {
        /// <summary>
        /// 充值会员
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 真实姓名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 充值流水号
        /// </summary>
        public string WaterNum { get; set; }

        /// <summary>
        /// 第三方流水号
        /// </summary>
        public string IdNum { get; set; }

        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal RechargeMoney { get; set; }

        /// <summary>
        /// 审核人
        /// </summary>
        public string ConsigneeName { get; set; }

        /// <summary>
        /// 充值时间
        /// </summary>
        public DateTime AddTime { get; set; }
    }
}
