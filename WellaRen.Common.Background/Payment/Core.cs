using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace WellaRen.Common.Background.Payment
{
    /// <summary>
    /// 支付宝接口公用方法：参数过滤、拼接待签名字符串、MD5 签名
    /// </summary>
    public static class Core
    {
        /// <summary>
        /// 去掉空值与签名参数（sign、sign_type），其余按参数名排序
        /// </summary>
        public static SortedDictionary<string, string> FilterPara(SortedDictionary<string, string> dicArrayPre)
        {
            SortedDictionary<string, string> dicArray = new SortedDictionary<string, string>(System.StringComparer.Ordinal);
            foreach (KeyValuePair<string, string> temp in dicArrayPre)
            {
                if (temp.Key.ToLower() != "sign" && temp.Key.ToLower() != "sign_type" && !string.IsNullOrEmpty(temp.Value))
                {
                    dicArray.Add(temp.Key, temp.Value);
                }
            }
            return dicArray;
        }

        /// <summary>
        /// 把参数拼成 “参数=参数值&amp;参数=参数值” 的字符串
        /// </summary>
        public static string CreateLinkString(IDictionary<string, string> dicArray)
        {
            StringBuilder prestr = new StringBuilder();
            foreach (KeyValuePair<string, string> temp in dicArray)
            {
                if (prestr.Length > 0)
                {
                    prestr.Append("&");
                }
                prestr.Append(temp.Key + "=" + temp.Value);
            }
            return prestr.ToString();
        }

        /// <summary>
        /// MD5 签名：待签名字符串后接商户密钥，按 charset 编码后取摘要，小写十六进制
        /// </summary>
        public static string Sign(string prestr, string key, string charset)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.GetEncoding(charset).GetBytes(prestr + key));
                StringBuilder sb = new StringBuilder(32);
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// 按商户参数给一组请求参数签名
        /// </summary>
        public static string BuildMysign(SortedDictionary<string, string> sPara)
        {
            return Sign(CreateLinkString(sPara), Config.Key, Config.Input_charset.ToLower());
        }
    }
}
