/*
 * Carries the request fields of a payment call as string properties over private fields. Each
 * property has a Description attribute that repeats its summary in Chinese, so the label can be
 * read through System.ComponentModel reflection. None of the rules those descriptions state are
 * enforced here, such as a positive two-decimal Amount or a unique BillNo, so callers must meet
 * them before the values are used.
 */
using System.ComponentModel;

namespace MeltaRo.P2P.Site.Models.Pay
{
    public class PayModel
    {

        /// <summary>
        /// 商户号
        /// </summary>
        [Description("商户号")]
        public string MerNo
        {
            get { return merNo; }
            set { merNo = value; }
        }
        private string merNo;
        /// <summary>
        /// 商户网站产生的订单号[唯一]
        /// </summary>
        [Description("商户网站产生的订单号[唯一]")]
        public string BillNo
        {
            get { return billNo; }
            set { billNo = value; }
        }
        private string billNo;
        /// <summary>
        /// 该笔订单总金额,必须为正数，保留两位有效小数
        /// </summary>
        [Description("该笔订单总金额,必须为正数，保留两位有效小数")]
        public string Amount
        {
            // Amount is text, so a value such as 100.5 has to be written as 100.50 by the caller
            // to match the two-decimal rule in its description.
            get { return amount; }
            set { amount = value; }
        }
        private string amount;
        /// <summary>
        /// 商户返回网址,支付后返回到商户网站的地址，同时要在我们系统里绑定的地址。
        /// </summary>
        [Description("商户返回网址,支付后返回到商户网站的地址，同时要在我们系统里绑定的地址。")]
        public string ReturnURL
        {
            get { return returnURL; }
            set { returnURL = value; }
        }
        private string returnURL;
        /// <summary>
        /// 服务端后台支付状态通知URL
        /// </summary>
        [Description("服务端后台支付状态通知URL")]
        public string NotifyURL
        {
            get { return notifyURL; }
            set { notifyURL = value; }
        }
        private string notifyURL;
        /// <summary>
        /// 银行代码
        /// </summary>
        [Description("银行代码")]
        public string PayType
        {
            // PayType holds the bank code, and the payment channel is kept separately in
            // PaymentType.
            get { return payType; }
            set { payType = value; }
        }
        private string payType;
        /// <summary>
        /// 支付类型
        /// </summary>
         [Description("CSPAY:网银支付 NCPAY:无卡支付 UNION:银联无卡网银合并")]
        public string PaymentType
        {
            // The Description attribute on this property lists the codes CSPAY, NCPAY and UNION,
            // but the setter accepts any string.
            get { return paymentType; }
            set { paymentType = value; }
        }
        private string paymentType;
        /// <summary>
        /// Md5加密信息
        /// </summary>
         [Description("Md5加密信息")]
        public string MD5info
        {
            // The MD5 string is stored exactly as given; this class neither computes nor verifies
            // it.
            get { return mD5info; }
            set { mD5info = value; }
        }
        private string mD5info;
        /// <summary>
        /// 商户备注信息
        /// </summary>
        [Description("商户备注信息")]
        public string MerRemark
        {
            get { return merRemark; }
            set { merRemark = value; }
        }
        private string merRemark;
        /// <summary>
        /// 订单产品信息
        /// </summary>
        [Description("订单产品信息")]
        public string Products
        {
            get { return products; }
            set { products = value; }
        }
        private string products;
        /// <summary>
        /// 交易状态
        /// </summary>
         [Description("交易状态")]
        public string State
        {
            get { return state; }
            set { state = value; }
        }
        private string state;
    }
}
