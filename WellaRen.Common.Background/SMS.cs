using System.IO;
using System.Net;
using System.Text;

namespace WellaRen.Common.Background
{
    /// <summary>
    /// 短信网关调用：把表单数据 POST 到网关地址（SMSConfiguration.Interface），返回网关的应答文本
    /// </summary>
    public static class SMS
    {
        /// <summary>
        /// 以 application/x-www-form-urlencoded 提交 postData，按 UTF-8 读取应答
        /// </summary>
        public static string doPostRequest(string url, byte[] postData)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
            // ContentLength must equal the number of bytes written below. postData must already be
            // a complete form body.
            request.ContentLength = postData.Length;
            // 30000 ms is 30 seconds. A timeout or a non-success status throws WebException from
            // GetResponse.
            request.Timeout = 30000;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(postData, 0, postData.Length);
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
