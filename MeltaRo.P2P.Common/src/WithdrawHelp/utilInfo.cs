/*
 * Static holders, shared process-wide, for the signing and verifying certificates and the service
 * endpoint address. The certificate fields start null and must be assigned before use.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace MeltaRo.P2P.Common.WithdrawHelp
{
    public class utilInfo
    {
        /// <summary>
        /// 加密证书
        /// </summary>
        public static X509Certificate2 cerSigneCert;
        /// <summary>
        /// 解密证书
        /// </summary>
        public static X509Certificate2 cerVerifyCert;
        /// <summary>
        /// 访问地址
        /// </summary>
        public static String url = "https://tlt.tortara.com/aipg/ProcessServlet";

    }
}
