/*
 * Holds a communication packet as an XmlDocument and serializes it to a string or to GBK bytes.
 * When a certificate is set, ToXML fills the empty SIGNED_MSG element with a hex RSA signature.
 * The signature covers the SHA-1 digest of the packet text with that element removed. Subclasses
 * build m_package and its element fields; ToGBKBytes goes through ToXML, so the signing step
 * happens on every byte conversion.
 */
using System;
using System.Text;
using System.Xml;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace MeltaRo.P2P.Common.WithdrawHelp
{
    /// <summary>
    /// 对于批量类业务通讯报文类型，内部都必须包含一个完整的明细报文
    /// 该类处理明细报文和通讯报文的部分
    /// </summary>
    public class CustomPackage:BasePackage
    {
        /// <summary>
        /// Protected so that derived packets can build the document; within this class only
        /// m_package is read.
        /// </summary>
        protected XmlDocument m_package;
        protected XmlElement m_elInfo;
        protected XmlElement m_elBody;
        protected XmlElement m_elTransRet;
        /// <summary>
        /// 签名用的证书
        /// </summary>
        private System.Security.Cryptography.X509Certificates.X509Certificate2 x509 = null;

        internal CustomPackage()
        {
        }
        /// <summary>
        /// 将明细报文转换成XML格式的通讯报文
        /// </summary>
        /// <returns></returns>
        internal virtual string ToXML()
        {
            string xml;
            if (m_package != null)
            {
                xml = m_package.OuterXml;

                //如果证书对象不为空则对该报文进行签名
                if (x509 != null)
                {
                    // The empty placeholder is searched for in both serialized forms, paired tags
                    // first and then self-closing. If neither is found, the packet is returned
                    // unsigned.
                    string signStr = "<SIGNED_MSG></SIGNED_MSG>";
                    //计算摘要
                    int i=xml.IndexOf(signStr);
                    if (i == -1)
                    {
                       
                        signStr = "<SIGNED_MSG />";
                        i = xml.IndexOf(signStr);
                    }
                    if (i == -1)
                        return xml;
                    // The digest is taken over GBK bytes of the text with every placeholder
                    // occurrence removed, so the signature does not cover its own element.
                    string s = xml.Replace(signStr, "");
                    SHA1CryptoServiceProvider sha = new SHA1CryptoServiceProvider();
                    byte[] m_tmpDigest = sha.ComputeHash(Encoding.GetEncoding("GBK").GetBytes(s));
                    //生成签名时，对摘要信息进行SHA－1消息摘要，然后使用签名证书的私钥对摘要加密
                    RSAPKCS1SignatureFormatter sig = new RSAPKCS1SignatureFormatter();
                    sig.SetKey(x509.PrivateKey);
                    sig.SetHashAlgorithm("SHA1");
                    s = ToHex(sig.CreateSignature(m_tmpDigest));

                    //插入签名结果
                    xml = xml.Substring(0, i) + "<SIGNED_MSG>" + s + "</SIGNED_MSG>" + xml.Substring(i + signStr.Length);
                }
            }
            else
                xml = string.Empty;

            return xml;
        }
        /// <summary>
        /// Each byte becomes two lowercase hex digits, e.g. 0x3F becomes "3f", so the output is
        /// twice the array length; null gives an empty string.
        /// </summary>
        private string ToHex(byte[] ba)
        {
            if (ba == null) return "";
            char[] hex = new char[ba.Length * 2];

            /* High nibble first */
            int hexidx = 0;
            foreach (byte b in ba)
            {
                hex[hexidx++] = hexChars[b >> 4];
                hex[hexidx++] = hexChars[b & 0x0f];
            }

            return new string(hex);
        }
        private static char[] hexChars = "0123456789abcdef".ToCharArray();
        
        /// <summary>
        /// 将要发送的XML格式的通讯报文转换为字节流
        /// </summary>
        /// <returns></returns>
        internal byte[] ToGBKBytes()
        {
            string xml = ToXML();
            return Encoding.GetEncoding("GBK").GetBytes(xml);
        }
        /// <summary>
        /// 设置发送报文签名用的证书
        /// </summary>
        internal X509Certificate2 Certificate
        {
            get
            {
                return x509;
            }
            set
            {
                x509 = value;
            }
        }       

    }
}
