/*
 * Hashes strings with MD5 and encrypts or decrypts them with DES, where the key is the Description
 * of an EncryptEnum member read through ToDescription. CreateDes builds the DES instance for both
 * directions from the same ASCII bytes used as both key and IV, so Decrypt recovers the text only
 * with the member that Encrypt used. Null input is hashed or encrypted as an empty string.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using MeltaRo.P2P.Common.Extensions;

namespace MeltaRo.P2P.Common
{
    /// <summary>
    /// 加密解密：MD5 摘要与 DES 加解密（密钥为 EncryptEnum 成员的 Description）
    /// </summary>
    public static class EncryptionHelper
    {
        /// <summary>
        /// MD5 摘要（UTF-8），大写十六进制；length 为 16 时取第 9 到 24 位
        /// </summary>
        public static string StringToMD5(string value, int length = 32)
        {
            using (var md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(value ?? string.Empty));
                string hex = BitConverter.ToString(hash).Replace("-", string.Empty);
                // The hex string has 32 digits; Substring(8, 16) keeps zero-based characters 8 to
                // 23, the middle 16, and any length other than 16 returns all 32.
                return length == 16 ? hex.Substring(8, 16) : hex;
            }
        }

        /// <summary>
        /// DES 加密，结果为 Base64
        /// </summary>
        public static string Encrypt(string value, EncryptEnum encryptEnum)
        {
            using (var des = CreateDes(encryptEnum))
            using (var stream = new MemoryStream())
            {
                // Leaving this inner using disposes the CryptoStream, which flushes the final
                // padded block into stream before ToArray reads it.
                using (var crypto = new CryptoStream(stream, des.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(value ?? string.Empty);
                    crypto.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        /// <summary>
        /// DES 解密；密文无效时返回空字符串
        /// </summary>
        public static string Decrypt(string value, EncryptEnum encryptEnum)
        {
            try
            {
                using (var des = CreateDes(encryptEnum))
                {
                    byte[] data = Convert.FromBase64String(value);
                    byte[] plain = des.CreateDecryptor().TransformFinalBlock(data, 0, data.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
            catch (Exception)
            {
                // Null, non-Base64 or wrongly keyed input all land here and come back as an empty
                // string, which is also what an encrypted empty string decrypts to.
                return string.Empty;
            }
        }

        private static DES CreateDes(EncryptEnum encryptEnum)
        {
            // DES needs exactly 8 key bytes, so the Description must be 8 ASCII characters; any
            // other length makes the Key setter throw.
            byte[] key = Encoding.ASCII.GetBytes(encryptEnum.ToDescription());
            var des = DES.Create();
            des.Key = key;
            des.IV = key;
            return des;
        }
    }
}
