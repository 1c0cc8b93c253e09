/*
 * Offers two unrelated signing helpers: an MD5 hex digest of a string's UTF-8 bytes, and a check
 * of an RSA PKCS#1 v1.5 SHA-1 signature against the public key of a certificate file.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace ETSClient.com.tortara.ets.client 
{
    /// <summary>
    /// 签名工具：MD5 摘要签名，及用证书公钥验证 RSA（SHA1）签名
    /// </summary>
    public class SecurityUtil
    {
        /// <summary>
        /// 对字符串（UTF-8）取 MD5，返回 32 位大写十六进制串
        /// </summary>
        public static String MD5Encode(String src)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] digest = md5.ComputeHash(Encoding.UTF8.GetBytes(src));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in digest)
                {
                    // X2 writes two uppercase digits per byte, so the 16-byte digest becomes 32
                    // characters and a byte 0x0A becomes "0A".
                    sb.Append(b.ToString("X2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// 读取 X.509 证书文件，用其公钥验证 data 的 SHA1withRSA 签名；证书或签名无法处理时抛出 TrxException
        /// </summary>
        public static bool verifyByRSA(String certPath, byte[] data, byte[] signature)
        {
            try
            {
                X509Certificate2 cert = new X509Certificate2(certPath);
                using (RSA rsa = cert.GetRSAPublicKey())
                {
                    // A signature that simply does not match returns false; only a
                    // CryptographicException becomes a TrxException.
                    return rsa.VerifyData(data, signature, HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1);
                }
            }
            catch (CryptographicException e)
            {
                throw new TrxException("000000", "验证签名失败", e.Message);
            }
        }
    }
}
