using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Web;
using System.Xml;

namespace WellaRen.Common.Background.Payment
{
    /// <summary>
    /// 支付宝请求：生成签名后的请求参数与自动提交到网关的表单，查询防钓鱼时间戳
    /// </summary>
    public static class Submit
    {
        /// <summary>
        /// 过滤参数、签名，并加上 sign 与 sign_type
        /// </summary>
        public static SortedDictionary<string, string> BuildRequestPara(SortedDictionary<string, string> sParaTemp)
        {
            // The signature is computed over the filtered set before sign and sign_type are added,
            // so neither key is part of the signed content.
            SortedDictionary<string, string> sPara = Core.FilterPara(sParaTemp);
            sPara.Add("sign", Core.BuildMysign(sPara));
            sPara.Add("sign_type", Config.Sign_type);
            return sPara;
        }

        /// <summary>
        /// 生成提交到支付宝网关的 HTML 表单（页面加载后自动提交）
        /// </summary>
        /// <param name="sParaTemp">请求参数</param>
        /// <param name="strMethod">提交方式：post 或 get</param>
        /// <param name="strButtonValue">按钮文字</param>
        public static string BuildRequest(SortedDictionary<string, string> sParaTemp, string strMethod, string strButtonValue)
        {
            SortedDictionary<string, string> sPara = BuildRequestPara(sParaTemp);
            StringBuilder sbHtml = new StringBuilder();
            // Config.Gateway is joined directly to "_input_charset=", so it must already end with
            // '?' or '&'. Attribute values are encoded because every attribute here is delimited
            // by single quotes.
            sbHtml.Append("<form id='alipaysubmit' name='alipaysubmit' action='" + HttpUtility.HtmlAttributeEncode(Config.Gateway + "_input_charset=" + Config.Input_charset.ToLower()) + "' method='" + strMethod.ToLower().Trim() + "'>");
            // SortedDictionary yields the hidden fields in key order.
            foreach (KeyValuePair<string, string> temp in sPara)
            {
                sbHtml.Append("<input type='hidden' name='" + HttpUtility.HtmlAttributeEncode(temp.Key) + "' value='" + HttpUtility.HtmlAttributeEncode(temp.Value) + "'/>");
            }
            sbHtml.Append("<input type='submit' value='" + HttpUtility.HtmlAttributeEncode(strButtonValue) + "' style='display:none;'></form>");
            // Submission depends on this script because the submit button above is hidden. The
            // name used here must match the form's id and name.
            sbHtml.Append("<script>document.forms['alipaysubmit'].submit();</script>");
            return sbHtml.ToString();
        }

        /// <summary>
        /// 向网关查询防钓鱼时间戳（query_timestamp），返回其 encrypt_key
        /// </summary>
        public static string Query_timestamp()
        {
            // Same joining rule as the form action: Gateway must already end with '?' or '&'.
            string url = Config.Gateway + "service=query_timestamp&partner=" + Config.Partner + "&_input_charset=" + Config.Input_charset.ToLower();
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, DTD and external entity references in the gateway reply are
                // not fetched.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(client.DownloadString(url));
                XmlNode node = xmlDoc.SelectSingleNode("/alipay/response/timestamp/encrypt_key");
                // A reply without this node yields an empty string. Network failures and malformed
                // XML throw instead.
                return node == null ? string.Empty : node.InnerText;
            }
        }
    }
}
