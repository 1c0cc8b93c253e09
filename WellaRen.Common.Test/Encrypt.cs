using System.Security.Cryptography;
using System.Text;

namespace WellaRen.Common.Test
{
    /// <summary>
    /// 加密帮助类
    /// </summary>
    public static class Encrypt
    {
        /// <summary>
        /// MD5 摘要（UTF-8），大写十六进制，与后台站点写入同一用户表的密码一致；length 为 16 时取第 9 到 24 位
        /// </summary>
        public static string StringToMD5(string value, int length)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(value ?? string.Empty));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("X2"));
                }
                string result = sb.ToString();
                return length == 16 ? result.Substring(8, 16) : result;
            }
        }
    }
}
