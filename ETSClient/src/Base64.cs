using System;

namespace ETSClient.com.tortara.ets.client 
{
    /// <summary>
    /// Base64 解码（签名结果 signMsg 为 Base64 串）
    /// </summary>
    public class Base64
    {
        public byte[] decode(String str)
        {
            return Convert.FromBase64String(str);
        }
    }
}
