/*
 * Sends a signed request over HTTPS with a client certificate and returns a parsed response whose
 * signature has been checked. Send needs both certificates to be set first. It encodes and signs
 * the request in GBK, posts it, reads the whole reply as GBK text, and passes the text to
 * ParseResponse. ParseResponse checks the SIGNED_MSG signature before reading any XML. Failures do
 * not throw; Send returns null and records the cause in LastErr and LastErrMsg, which every call
 * on the instance overwrites, including calls made by AsynSend's threads.
 */
using System;
using System.Text;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Net.Security;
using System.Security.Cryptography;
using System.Xml;

namespace MeltaRo.P2P.Common.WithdrawHelp
{
    public class AIPG
    {
        private string m_url = "https://113.108.182.3/aipg/ProcessServlet";
        private string m_strLastErrMsg;
        private AipgError m_enumLastError = AipgError.NoError;
        /// <summary>
        /// The signing certificate is also attached as the TLS client certificate in CreateRequest.
        /// </summary>
        private X509Certificate2 m_cerSigneCert = null;//签名用证书
        private X509Certificate2 m_cerVerifyCert = null;//验签用证书

        /// <summary>
        /// Setting null throws; any other string is accepted unchecked and parsed as a Uri only
        /// when a request is built.
        /// </summary>
        public string url
        {
            set
            {
                if (value == null)
                    throw new Exception("url不能为空");
                m_url = value;
            }
            get { return m_url; }
        }
        public string LastErrMsg { get { return m_strLastErrMsg; } }
        public AipgError LastErr { get { return m_enumLastError; } }
        /// <summary>
        /// The setter accepts only a certificate that has a private key, because Request signs with
        /// it.
        /// </summary>
        public X509Certificate2 SigneCert
        {
            set
            {
                if (value == null || !value.HasPrivateKey)
                    throw new Exception("签名证书必须包含私钥信息");
                m_cerSigneCert = value;
            }
            get
            {
                return m_cerSigneCert;
            }
        }
        /// <summary>
        /// Only the public key is needed, to build the RSA verifier in ParseResponse.
        /// </summary>
        public X509Certificate2 VerifyCert
        {
            set
            {
                if (value == null || value.PublicKey == null || value.PublicKey.Key == null)
                    throw new Exception("验签证书必须包含公钥信息");

                m_cerVerifyCert = value;
            }
            get
            {
                return m_cerVerifyCert;
            }
        }

        /// <summary>
        /// 发送信息
        /// </summary>
        public Response Send(Request reqPackage)
        {
            // The signing certificate is checked first, so with neither certificate set the error
            // reported is SignError.
            if (m_cerSigneCert == null)
            {
                m_strLastErrMsg = "未设置签名所用证书";
                m_enumLastError = AipgError.SignError;
                return null;
            }
            else if (m_cerVerifyCert == null)
            {
                m_strLastErrMsg = "未设置验签所用证书";
                m_enumLastError = AipgError.VerifyError;
                return null;
            }

            reqPackage.Certificate = SigneCert;

            byte[] reqbody;
            // This first encoding only catches signing failures before any connection is opened;
            // its bytes are replaced inside the next block.
            try
            {
                reqbody = reqPackage.ToGBKBytes();
            }
            catch (Exception e)
            {
                m_enumLastError = AipgError.SignError;
                m_strLastErrMsg = "签名错误:" + e.Message;
                return null;
            }

            //发送请求
            HttpWebRequest hwReq = null;
            // Any failure here is reported as ConnectError, including a failure in BeforeSend or
            // in the second encoding.
            try
            {
                hwReq = CreateRequest(m_url, "POST");

                //打包前准备，目前只需添加验签用的公钥证书（如果配置中有设）
                reqPackage.BeforeSend();

                //强制重新打包，签名
                reqbody = reqPackage.ToGBKBytes();

                //发送请求
                hwReq.ContentType = "application/x-www-form-urlencoded";
                // AllowWriteStreamBuffering is off, so ContentLength must equal the bytes written
                // or the request fails.
                hwReq.ContentLength = reqbody.Length;
                hwReq.KeepAlive = false;
                Stream stmReq = hwReq.GetRequestStream();
                stmReq.Write(reqbody, 0, reqbody.Length);
                stmReq.Close();
            }
            catch 
            {
                m_strLastErrMsg = "连接远程服务器失败";
                m_enumLastError = AipgError.ConnectError;
                return null;
            }

            //处理应答
            MemoryStream mem_resp = null;
            string strResp;
            HttpWebResponse hwResp;
            Stream stmResp;
            byte[] buffer;
            int i;

            // HTTP error statuses make GetResponse throw, so they land here as ResponseError.
            try
            {
                hwResp = (HttpWebResponse)hwReq.GetResponse();
                stmResp = hwResp.GetResponseStream();
                mem_resp = new MemoryStream();
                buffer = new byte[4096];

                // Reads in 4096-byte chunks until Read returns 0, so the reply is fully buffered
                // before decoding.
                while ((i = stmResp.Read(buffer, 0, buffer.Length)) > 0)
                {
                    mem_resp.Write(buffer, 0, i);
                }
                stmResp.Close();
                strResp = System.Text.Encoding.GetEncoding("GBK").GetString(mem_resp.ToArray());
            }
            catch (Exception e)
            {
                m_strLastErrMsg = "获取服务器响应错误:" + e.Message;
                m_enumLastError = AipgError.ResponseError;
                return null;
            }
            // The errors are cleared before parsing so that the catch below can tell whether
            // ParseResponse already recorded VerifyError. If ParseResponse returns null without
            // throwing, Send returns null with NoError.
            try
            {
                m_strLastErrMsg = "";
                m_enumLastError = AipgError.NoError;
                return ParseResponse(strResp);
            }
            catch (Exception e)
            {
                // A VerifyError set by ParseResponse is kept; only other exceptions, such as a
                // missing RET_CODE node, become ParseError.
                if (m_enumLastError == AipgError.NoError)
                {
                    m_strLastErrMsg = "解释响应报文错误:" + e.Message;
                    m_enumLastError = AipgError.ParseError;
                }
                return null;
            }
        }

        /// <summary>
        /// 异步发送信息
        /// </summary>
        /// <param name="request">发送内容</param>
        /// <param name="callback">回调函数原型</param>
        public void AsynSend(Request request, SendCallback callback)
        {
            // Each call starts a new thread. The callback runs on that thread and receives null on
            // failure.
            System.Threading.Thread asynThread = new System.Threading.Thread(SendThread);
            asynThread.Start(new object[] { request, callback });
        }
        private void SendThread(object ps)
        {
            object[] pars = (object[])ps;
            Response resp = Send((Request)pars[0]);
            ((SendCallback)pars[1]).Invoke(resp);
        }

        /// <summary>
        /// Installed as the process-wide server certificate callback, so it applies to every HTTPS
        /// request in the process, not just this class's.
        /// </summary>
        public bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None; //仅接受通过系统校验的证书
        }


        /// <summary>
        /// 构造请求
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="method">请求方式</param>
        private HttpWebRequest CreateRequest(string url, string method)
        {
            Uri uri = new Uri(url);

            //设置缓存策略
            System.Net.Cache.HttpRequestCachePolicy noCachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.Revalidate);
            // Both this cache policy and the validation callback are static settings, so each
            // request overwrites them for the whole process.
            System.Net.HttpWebRequest.DefaultCachePolicy = noCachePolicy;
            //设置解析证书回调
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
            //生成请求
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(uri);
            //添加证书
            req.ClientCertificates.Add(m_cerSigneCert);

            //非自动请求跳转
            req.AllowAutoRedirect = false;
            req.AllowWriteStreamBuffering = false;
            req.Method = method;
            return req;
        }

        /// <summary>
        /// 解释响应报文
        /// </summary>
        /// <param name="xmlText"></param>
        /// <returns></returns>
        private Response ParseResponse(string xmlText)
        {
            //验签：去掉SIGNED_MSG后按GBK取SHA-1摘要，用验签证书的公钥校验签名
            int signStart = xmlText.IndexOf("<SIGNED_MSG>");
            int signEnd = xmlText.IndexOf("</SIGNED_MSG>");
            // 12 and 13 are the lengths of the opening and closing tags. Example: signStart 100
            // and signEnd 356 take 244 hex characters from index 112, giving 122 bytes. The
            // signature is null when a tag is missing or the tags are out of order.
            byte[] signature = signStart == -1 || signEnd < signStart ? null : ToBytes(xmlText.Substring(signStart + 12, signEnd - signStart - 12));
            RSAPKCS1SignatureDeformatter verifier = new RSAPKCS1SignatureDeformatter(m_cerVerifyCert.PublicKey.Key);
            verifier.SetHashAlgorithm("SHA1");
            // The signed text is the reply with the whole element removed. In the example,
            // Remove(100, 269) drops indices 100 to 368. When the signature is null, the || stops
            // before Remove runs.
            if (signature == null || !verifier.VerifySignature(new SHA1CryptoServiceProvider().ComputeHash(Encoding.GetEncoding("GBK").GetBytes(xmlText.Remove(signStart, signEnd + 13 - signStart))), signature))
            {
                m_strLastErrMsg = "校验返回包签名失败";
                m_enumLastError = AipgError.VerifyError;
                throw new Exception(m_strLastErrMsg);
            }

            //解释XML报文，首先取到报文类型
            XmlDocument xmldoc = new XmlDocument();
            // A null resolver stops the parser from fetching external DTDs or entities.
            xmldoc.XmlResolver = null;
            try
            {
                xmldoc.LoadXml(xmlText);
            }
            catch
            {
                // A reply that verifies but is not valid XML gives null without throwing, so Send
                // returns null with NoError.
                return null;
            }
            //取得交易码
            XmlNode xn = xmldoc.SelectSingleNode("/AIPG/INFO/TRX_CODE/node()");
            // For other transaction codes, or a missing TRX_CODE, an empty Response is returned.
            Response resp = new Response();

            if (xn != null)
            {
                string msgType = xn.Value;
                if ("100011".Equals(msgType) || "100014".Equals(msgType))
                {
                    //实时代收业务
                    xn = xmldoc.SelectSingleNode("/AIPG/INFO/RET_CODE/node()");
                    // If RET_CODE has no text node, xn is null and this throws, which Send turns
                    // into ParseError.
                    resp.RetCode = xn.Value;
                    xn = xmldoc.SelectSingleNode("/AIPG/INFO/ERR_MSG/node()");
                    // An empty or absent ERR_MSG is replaced by the success text.
                    if (xn != null && !"".Equals(xn.Value))
                    {
                        resp.ErrMsg = xn.Value;
                    }
                    else
                    {
                        resp.ErrMsg = "交易成功";
                    }
                    return resp;
                }
            }
            return resp;
        }

        #region 十六进制字符串和Byte[]互转
        /// <summary>
        /// Only lowercase hex is accepted. 'A' to 'F' and every other character map to the 0xff
        /// marker.
        /// </summary>
        byte GetHexValue(char c)
        {
            if (c >= '0' && c <= '9')
                return (byte)(c - '0');
            if (c >= 'a' && c <= 'f')
                return (byte)(c - 'a' + 10);
            return 0xff;
        }

        byte[] ToBytes(string hexStr)
        {
            // An odd length cannot form whole bytes, so the result is null.
            if ((hexStr.Length & 1) != 0)
                return null;
            byte[] ret = new byte[hexStr.Length / 2];

            for (int i = 0; i < hexStr.Length; i += 2)
            {
                byte a = GetHexValue(hexStr[i]);
                byte b = GetHexValue(hexStr[i + 1]);
                // One bad character rejects the whole string. Example: "3c" gives 0x3c, while "3C"
                // gives null and fails signature verification.
                if (a == 0xff || b == 0xff) return null;

                /* High nibble first */
                ret[i >> 1] = (byte)((a << 4) | b);
            }

            return ret;
        }

        #endregion
    }
}
