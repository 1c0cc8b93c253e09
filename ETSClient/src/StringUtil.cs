/*
 * Appends name=value pairs to a caller-owned StringBuilder, skipping any value that is null or
 * empty; appendSignPara adds a trailing & and appendLastSignPara does not, so a source such as
 * "a=1&b=2" ends with the latter. Names and values are written unescaped.
 */
using System;
using System.Text;

namespace ETSClient.com.tortara.ets.client 
{
    /// <summary>
    /// 签名源串拼接工具：只拼接非空参数，格式为 name=value&amp;
    /// </summary>
    public class StringUtil
    {
        public static bool isEmpty(String str)
        {
            return str == null || str.Length == 0;
        }

        public static void appendSignPara(StringBuilder buffer, String paraName, String paraValue)
        {
            if (!isEmpty(paraValue))
            {
                buffer.Append(paraName).Append("=").Append(paraValue).Append("&");
            }
        }

        public static void appendLastSignPara(StringBuilder buffer, String paraName, String paraValue)
        {
            if (!isEmpty(paraValue))
            {
                buffer.Append(paraName).Append("=").Append(paraValue);
            }
        }
    }
}
