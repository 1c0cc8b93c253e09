using System.Configuration;

namespace WellaRen.Common.Background
{
    /// <summary>
    /// 站点配置（Web.config 的 appSettings），含支付宝接口的商户参数。
    /// 控制器与 Payment 下的类都在本命名空间之下，按名称 Config 找到的都是这个类。
    /// </summary>
    public static class Config
    {
        /// <summary>
        /// 读取 appSettings 中的值，没有时为 null；环境变量 APPSETTING_键名 优先（启动脚本用它指向本次的替身端口）
        /// </summary>
        public static string GetAppSettings(string key)
        {
            return System.Environment.GetEnvironmentVariable("APPSETTING_" + key) ?? ConfigurationManager.AppSettings[key];
        }

        /// <summary>
        /// 合作身份者 ID（partner）
        /// </summary>
        public static string Partner
        {
            get { return GetAppSettings("AlipayPartner"); }
        }

        /// <summary>
        /// 商户的 MD5 签名密钥
        /// </summary>
        public static string Key
        {
            get { return GetAppSettings("AlipayKey"); }
        }

        /// <summary>
        /// 卖家支付宝账号
        /// </summary>
        public static string Seller_email
        {
            get { return GetAppSettings("AlipaySellerEmail"); }
        }

        /// <summary>
        /// 字符编码（utf-8）
        /// </summary>
        public static string Input_charset
        {
            get { return GetAppSettings("AlipayInputCharset") ?? "utf-8"; }
        }

        /// <summary>
        /// 签名方式
        /// </summary>
        public static string Sign_type
        {
            get { return "MD5"; }
        }

        /// <summary>
        /// 支付宝网关地址（以 ? 结尾）
        /// </summary>
        public static string Gateway
        {
            get { return GetAppSettings("AlipayGateway"); }
        }
    }
}
