/*
 * Carries the parameters of a payment result notification as separate string fields, each reached
 * through a Java-style get/set pair, with no parsing, trimming or validation anywhere in the
 * class. Because every field is initialised, a getter returns null only when null was passed to
 * its setter. StringUtil.isEmpty treats null and "" the same way, so for the sign-source helpers
 * an unset field and a null one behave identically and add nothing. The object holds no other
 * state, so its methods can be called in any order.
 */
using System;

namespace ETSClient.com.tortara.ets.client 
{
    /// <summary>
    /// 支付结果通知：验签时读取的各项返回参数（均为字符串，未设置时为空串）
    /// </summary>
    public class PaymentResult
    {
        private String merchantId = "";
        private String version = "";
        private String language = "";
        private String signType = "";
        private String payType = "";
        private String issuerId = "";
        private String paymentOrderId = "";
        private String orderNo = "";
        /// <summary>
        /// Date-time fields are stored exactly as received; the class never parses them, so their
        /// format is whatever the setter was given.
        /// </summary>
        private String orderDatetime = "";
        /// <summary>
        /// Amounts stay as text, so any equality test between orderAmount and payAmount is a string
        /// comparison: "100" and "100.00" are different values here.
        /// </summary>
        private String orderAmount = "";
        private String payDatetime = "";
        private String payAmount = "";
        private String ext1 = "";
        private String ext2 = "";
        private String payResult = "";
        private String errorCode = "";
        private String returnDatetime = "";
        /// <summary>
        /// Stored as plain text like the other fields; the class neither derives nor clears it.
        /// </summary>
        private String key = "";
        /// <summary>
        /// Signature text; Base64.decode turns a Base64 string into the byte array that
        /// SecurityUtil.verifyByRSA takes as its signature, and text that is not valid Base64 makes
        /// Convert.FromBase64String throw FormatException.
        /// </summary>
        private String signMsg = "";
        /// <summary>
        /// Certificate file path passed unchanged to new X509Certificate2 in
        /// SecurityUtil.verifyByRSA; there is no fallback certificate, so it has to be set before
        /// any verification that uses it.
        /// </summary>
        private String certPath = "";

        /// <summary>
        /// Each setter replaces the stored reference and each getter returns it unchanged, so a
        /// value set with leading or trailing spaces keeps them.
        /// </summary>
        public String getMerchantId()
        {
            return merchantId;
        }

        public void setMerchantId(String merchantId)
        {
            this.merchantId = merchantId;
        }

        public String getVersion()
        {
            return version;
        }

        public void setVersion(String version)
        {
            this.version = version;
        }

        public String getLanguage()
        {
            return language;
        }

        public void setLanguage(String language)
        {
            this.language = language;
        }

        public String getSignType()
        {
            return signType;
        }

        public void setSignType(String signType)
        {
            this.signType = signType;
        }

        public String getPayType()
        {
            return payType;
        }

        public void setPayType(String payType)
        {
            this.payType = payType;
        }

        public String getIssuerId()
        {
            return issuerId;
        }

        public void setIssuerId(String issuerId)
        {
            this.issuerId = issuerId;
        }

        public String getPaymentOrderId()
        {
            return paymentOrderId;
        }

        public void setPaymentOrderId(String paymentOrderId)
        {
            this.paymentOrderId = paymentOrderId;
        }

        public String getOrderNo()
        {
            return orderNo;
        }

        public void setOrderNo(String orderNo)
        {
            this.orderNo = orderNo;
        }

        public String getOrderDatetime()
        {
            return orderDatetime;
        }

        public void setOrderDatetime(String orderDatetime)
        {
            this.orderDatetime = orderDatetime;
        }

        public String getOrderAmount()
        {
            return orderAmount;
        }

        public void setOrderAmount(String orderAmount)
        {
            this.orderAmount = orderAmount;
        }

        public String getPayDatetime()
        {
            return payDatetime;
        }

        public void setPayDatetime(String payDatetime)
        {
            this.payDatetime = payDatetime;
        }

        public String getPayAmount()
        {
            return payAmount;
        }

        public void setPayAmount(String payAmount)
        {
            this.payAmount = payAmount;
        }

        public String getExt1()
        {
            return ext1;
        }

        public void setExt1(String ext1)
        {
            this.ext1 = ext1;
        }

        public String getExt2()
        {
            return ext2;
        }

        public void setExt2(String ext2)
        {
            this.ext2 = ext2;
        }

        public String getPayResult()
        {
            return payResult;
        }

        public void setPayResult(String payResult)
        {
            this.payResult = payResult;
        }

        public String getErrorCode()
        {
            return errorCode;
        }

        public void setErrorCode(String errorCode)
        {
            this.errorCode = errorCode;
        }

        public String getReturnDatetime()
        {
            return returnDatetime;
        }

        public void setReturnDatetime(String returnDatetime)
        {
            this.returnDatetime = returnDatetime;
        }

        public String getKey()
        {
            return key;
        }

        public void setKey(String key)
        {
            this.key = key;
        }

        public String getSignMsg()
        {
            return signMsg;
        }

        public void setSignMsg(String signMsg)
        {
            this.signMsg = signMsg;
        }

        public String getCertPath()
        {
            return certPath;
        }

        public void setCertPath(String certPath)
        {
            this.certPath = certPath;
        }
    }
}
