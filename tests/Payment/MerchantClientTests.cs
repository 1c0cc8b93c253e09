using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using ETSClient.com.tortara.ets.client;
using ETSClient.com.tortara.ets.client.web;
using Xunit;

namespace Tests.Payment
{
    /// <summary>
    /// ETSClient 支付客户端：请求签名（MD5）与支付结果验签（MD5、RSA 证书）
    /// </summary>
    public class MerchantClientTests
    {
        private const String Key = "1234567890";

        private static String Md5Hex(String src)
        {
            using (MD5 md5 = MD5.Create())
            {
                // This yields uppercase hex with no separators, the form sign and verify are
                // compared against.
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(src))).Replace("-", "");
            }
        }

        private static RequestOrder NewOrder()
        {
            RequestOrder order = new RequestOrder();
            order.setInputCharset("1");
            order.setPickupUrl("http://127.0.0.1/pay/pickup");
            order.setReceiveUrl("http://127.0.0.1/pay/receive");
            order.setVersion("v1.0");
            order.setLanguage("1");
            order.setSignType("0");
            order.setMerchantId("100020091218001");
            order.setOrderNo("ZC20240101_0001");
            order.setOrderAmount("1500");
            order.setOrderCurrency("0");
            order.setOrderDatetime("20240101120000");
            order.setProductName("support");
            order.setPayType("0");
            order.setKey(Key);
            return order;
        }

        private static PaymentResult NewResult(String signType)
        {
            PaymentResult result = new PaymentResult();
            result.setMerchantId("100020091218001");
            result.setVersion("v1.0");
            result.setLanguage("1");
            result.setSignType(signType);
            result.setPayType("1");
            result.setPaymentOrderId("201401010000001");
            result.setOrderNo("ZC20240101_0001");
            result.setOrderDatetime("20240101120000");
            result.setOrderAmount("1500");
            result.setPayDatetime("20240101120500");
            result.setPayAmount("1500");
            result.setPayResult("1");
            result.setReturnDatetime("20240101120501");
            return result;
        }

        /// <summary>
        /// 自签名 X.509（v1，SHA1withRSA）证书的 DER 编码。Mono 不支持 CertificateRequest，故按 DER 规则直接拼出。
        /// </summary>
        private static byte[] SelfSignedCert(RSA rsa)
        {
            RSAParameters pub = rsa.ExportParameters(false);
            byte[] sha1WithRsa = Der(0x30, Der(0x06, 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x01, 0x05), Der(0x05, new byte[0]));
            byte[] rsaEncryption = Der(0x30, Der(0x06, 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x01, 0x01), Der(0x05, new byte[0]));
            byte[] name = Der(0x30, Der(0x31, Der(0x30, Der(0x06, 0x55, 0x04, 0x03), Der(0x0C, Encoding.UTF8.GetBytes("ETS Test")))));
            // Both bounds use UTCTime, whose two-digit years need the trailing Z.
            byte[] validity = Der(0x30, Der(0x17, Encoding.ASCII.GetBytes("200101000000Z")), Der(0x17, Encoding.ASCII.GetBytes("491231000000Z")));
            byte[] publicKey = Der(0x30, rsaEncryption, BitString(Der(0x30, Integer(pub.Modulus), Integer(pub.Exponent))));
            // With no explicit version field the certificate is v1. The issuer and subject are the
            // same name, which makes it self-signed.
            byte[] tbs = Der(0x30, Integer(new byte[] { 1 }), sha1WithRsa, name, validity, name, publicKey);
            // SHA1 with PKCS#1 padding must match the sha1WithRsa identifier inside and outside
            // the signed part.
            return Der(0x30, tbs, sha1WithRsa, BitString(rsa.SignData(tbs, HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1)));
        }

        private static byte[] Integer(byte[] value)
        {
            // A leading zero keeps a value with its top bit set positive in DER. The input must be
            // non-empty and is not trimmed, so a 256-byte modulus with a high first byte becomes
            // 257 bytes.
            return value[0] < 0x80 ? Der(0x02, value) : Der(0x02, new byte[] { 0 }, value);
        }

        private static byte[] BitString(byte[] value)
        {
            // The leading zero byte is the count of unused bits in the last byte.
            return Der(0x03, new byte[] { 0 }, value);
        }

        private static byte[] Der(byte tag, params byte[] content)
        {
            // Wraps a single content array as the one part of the element, so an empty array gives
            // a zero-length body such as NULL (05 00).
            return Der(tag, new[] { content });
        }

        private static byte[] Der(byte tag, params byte[][] parts)
        {
            MemoryStream body = new MemoryStream();
            foreach (byte[] part in parts)
            {
                body.Write(part, 0, part.Length);
            }
            int len = (int)body.Length;
            MemoryStream der = new MemoryStream();
            der.WriteByte(tag);
            if (len < 0x80)
            {
                der.WriteByte((byte)len);
            }
            else
            {
                // Long lengths always take exactly two bytes, so a body must stay under 65536
                // bytes; a 2048-bit modulus INTEGER of 257 bytes is written as 02 82 01 01.
                der.WriteByte(0x82);
                der.WriteByte((byte)(len >> 8));
                der.WriteByte((byte)len);
            }
            body.WriteTo(der);
            return der.ToArray();
        }

        /// <summary>
        /// The placeholder takes the sign type. The field order is the order the signed source is
        /// expected in.
        /// </summary>
        private const String ResultSrc = "merchantId=100020091218001&version=v1.0&language=1&signType={0}&payType=1"
            + "&paymentOrderId=201401010000001&orderNo=ZC20240101_0001&orderDatetime=20240101120000&orderAmount=1500"
            + "&payDatetime=20240101120500&payAmount=1500&payResult=1&returnDatetime=20240101120501";

        [Fact]
        public void Sign_Md5_SignsNonEmptyParamsInOrderWithKey()
        {
            // Only the fields NewOrder sets appear, in fixed order, with the key appended last.
            String expectedSrc = "inputCharset=1&pickupUrl=http://127.0.0.1/pay/pickup&receiveUrl=http://127.0.0.1/pay/receive"
                + "&version=v1.0&language=1&signType=0&merchantId=100020091218001&orderNo=ZC20240101_0001&orderAmount=1500"
                + "&orderCurrency=0&orderDatetime=20240101120000&productName=support&payType=0&key=" + Key;

            Assert.Equal(Md5Hex(expectedSrc), new MerchantClient().sign(NewOrder()));
        }

        [Fact]
        public void Sign_InvalidRequest_ReturnsErrorInsteadOfSignature()
        {
            MerchantClient client = new MerchantClient();

            RequestOrder order = NewOrder();
            order.setVersion("v2.0");
            Assert.Equal("TX10005:版本号不合法", client.sign(order));

            order = NewOrder();
            order.setProductDesc(new String('x', 401));
            Assert.Equal("TX10015:产品描述信息不合法", client.sign(order));

            order = NewOrder();
            order.setOrderCurrency("840");
            Assert.Equal("TX10020:币种非人民币时，贸易类型字段必填", client.sign(order));

            order = NewOrder();
            order.setOrderAmount("15.00");
            // An amount that is not an integer gives the generic code rather than a field-specific
            // one.
            Assert.Equal("000000:ILLEGALARGUMENTEXCEPTION", client.sign(order));
        }

        [Fact]
        public void Verify_Md5_AcceptsGenuineResultAndRejectsTamperedOrWrongKey()
        {
            MerchantClient client = new MerchantClient();
            PaymentResult result = NewResult("0");
            result.setKey(Key);
            // The MD5 source is the result fields followed by the key.
            result.setSignMsg(Md5Hex(String.Format(ResultSrc, "0") + "&key=" + Key));
            Assert.True(client.verify(result));

            result.setPayAmount("150000");
            Assert.False(client.verify(result));

            result.setPayAmount("1500");
            result.setKey("0987654321");
            Assert.False(client.verify(result));
        }

        [Fact]
        public void Verify_Rsa_AcceptsGenuineResultAndRejectsTamperedOrUnreadableCert()
        {
            // A unique name keeps parallel runs from sharing a file. The finally block removes it
            // even when an assertion fails.
            String certPath = Path.Combine(Path.GetTempPath(), "ets-test-" + Guid.NewGuid().ToString("N") + ".cer");
            try
            {
                using (RSA rsa = RSA.Create())
                {
                    // Set before any key use so that the exported key has this size.
                    rsa.KeySize = 2048;
                    File.WriteAllBytes(certPath, SelfSignedCert(rsa));
                    // The RSA source carries no key and is signed with the certificate's private
                    // key, then sent as Base64.
                    byte[] sig = rsa.SignData(Encoding.UTF8.GetBytes(String.Format(ResultSrc, "1")), HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1);

                    MerchantClient client = new MerchantClient();
                    PaymentResult result = NewResult("1");
                    result.setCertPath(certPath);
                    result.setSignMsg(Convert.ToBase64String(sig));
                    Assert.True(client.verify(result));

                    result.setPayResult("0");
                    Assert.False(client.verify(result));

                    result.setPayResult("1");
                    // An unreadable certificate must give false rather than throw.
                    File.WriteAllText(certPath, "not a certificate");
                    Assert.False(client.verify(result));
                }
            }
            finally
            {
                File.Delete(certPath);
            }
        }
    }
}
