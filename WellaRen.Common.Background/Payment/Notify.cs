using System.Collections.Generic;
using System.Net;
using System.Text;

namespace WellaRen.Common.Background.Payment
{
    /// <summary>
    /// 支付宝通知（同步返回与异步通知）的验证：核对签名，并向网关确认通知确由其发出（notify_verify）
    /// </summary>
    public class Notify
    {
        /// <summary>
        /// 签名正确且网关确认 notify_id 时为 true
        /// </summary>
        /// <param name="inputPara">通知中的全部参数</param>
        /// <param name="notify_id">通知校验 ID</param>
        /// <param name="sign">通知带来的签名</param>
        public bool Verify(SortedDictionary<string, string> inputPara, string notify_id, string sign)
        {
            bool isSign = GetSignVeryfy(inputPara, sign);
            string responseTxt = "false";
            if (!string.IsNullOrEmpty(notify_id))
            {
                responseTxt = GetResponseTxt(notify_id);
            }
            return responseTxt == "true" && isSign;
        }

        /// <summary>
        /// 用商户密钥重新计算签名并与通知中的签名比较
        /// </summary>
        private bool GetSignVeryfy(SortedDictionary<string, string> inputPara, string sign)
        {
            if (string.IsNullOrEmpty(sign))
            {
                return false;
            }
            return Core.BuildMysign(Core.FilterPara(inputPara)) == sign;
        }

        /// <summary>
        /// 向网关查询 notify_id 是否由其发出，应答 “true” 或 “false”
        /// </summary>
        private string GetResponseTxt(string notify_id)
        {
            string url = Config.Gateway + "service=notify_verify&partner=" + Config.Partner + "&notify_id=" + WebUtility.UrlEncode(notify_id);
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    return client.DownloadString(url).Trim();
                }
            }
            catch (WebException ex)
            {
                return "错误：" + ex.Message;
            }
        }
    }
}
