// The SMS gateway client; the gateway address is a setting (SmsInterface) or the SMSConfiguration row, pointing at
// this machine's stand-in (stubs/Sms).
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;

namespace MeltaRo.P2P.Common
{
    /// <summary>
    /// 短信网关（表单 POST：action=send&amp;userid=..&amp;account=..&amp;password=..&amp;mobile=..&amp;content=..）
    /// </summary>
    public static class SMS
    {
        /// <summary>
        /// 以配置（SmsEnterpriseId、SmsAccount、SmsPassword、SmsInterface）发送短信，返回网关的应答
        /// </summary>
        public static string CommonSmsSend(string mobile, string content)
        {
            // AppSettings gives null for a missing key, and the string concatenation that builds
            // the form turns such a null into empty text instead of failing.
            var settings = ConfigurationManager.AppSettings;
            return CommonSmsSend(settings["SmsEnterpriseId"], settings["SmsAccount"], settings["SmsPassword"], mobile, content, ConfigHelper.GetAppSettings("SmsInterface"));
        }

        /// <summary>
        /// 以给定的企业号、账号、密码和网关地址发送短信，返回网关的应答；失败时返回空串并记录
        /// </summary>
        public static string CommonSmsSend(string enterpriseId, string account, string password, string mobile, string content, string url)
        {
            try
            {
                // The form is built by plain concatenation in a fixed field order and encoded as
                // UTF-8, which matches the charset named in the Content-Type that doPostRequest
                // sends.
                string form = "action=send&userid=" + enterpriseId + "&account=" + account + "&password=" + password + "&mobile=" + mobile + "&content=" + content;
                return doPostRequest(url, Encoding.UTF8.GetBytes(form));
            }
            catch (Exception e)
            {
                // Any failure ends here, from a malformed url to a timeout or an HTTP error
                // status. It is logged with the mobile number, and the caller gets an empty string
                // instead of an exception.
                Logger.Debug("SMS.CommonSmsSend 发送失败 " + mobile + " " + e);
                return "";
            }
        }

        /// <summary>
        /// 以 application/x-www-form-urlencoded 提交 postData，按 UTF-8 读取应答
        /// </summary>
        public static string doPostRequest(string url, byte[] postData)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
            // ContentLength must be set before GetRequestStream and must equal the bytes written
            // below; both come from postData.Length, so they match.
            request.ContentLength = postData.Length;
            // Timeout is in milliseconds, so 30000 allows 30 seconds.
            request.Timeout = 30000;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(postData, 0, postData.Length);
            }
            // GetResponse throws WebException for an error status, so errors leave this method as
            // exceptions and only CommonSmsSend catches them.
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
