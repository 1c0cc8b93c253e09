namespace WellaRen.Common.Background.Models
{
    /// <summary>
    /// 支付宝同步返回页面的数据
    /// </summary>
    public class AlipayReturnViewModel
    {
        /// <summary>
        /// 商户订单号
        /// </summary>
        public string out_trade_no { get; set; }

        /// <summary>
        /// 支付宝交易号
        /// </summary>
        public string trade_no { get; set; }

        /// <summary>
        /// 交易状态
        /// </summary>
        public string trade_status { get; set; }

        /// <summary>
        /// 显示给用户的结果
        /// </summary>
        public string message { get; set; }
    }
}
