/*
 * Collects the parameters of a payment request as string fields behind Java-style get/set pairs,
 * with no validation, encoding or cross-field checks. Each setter stores exactly what it receives,
 * null included, and each getter hands it back unchanged. When a sign source is built with
 * StringUtil.appendSignPara, null and "" are skipped alike, so clearing a field with either one
 * removes its name=value pair: appending orderNo "A1" and then ext1 "" gives "orderNo=A1&". The
 * class keeps no other state, so setters can be called in any order.
 */
using System;

namespace ETSClient.com.tortara.ets.client 
{
    /// <summary>
    /// 支付请求订单：签名时读取的各项请求参数（均为字符串，未设置时为空串）
    /// </summary>
    public class RequestOrder
    {
        /// <summary>
        /// Stored text only; it does not affect SecurityUtil.MD5Encode, which hashes UTF-8 bytes
        /// whatever this field says.
        /// </summary>
        private String inputCharset = "";
        /// <summary>
        /// URLs are kept verbatim: no URL validation, escaping or encoding happens in this class.
        /// </summary>
        private String pickupUrl = "";
        private String receiveUrl = "";
        private String version = "";
        private String language = "";
        private String signType = "";
        private String merchantId = "";
        /// <summary>
        /// Payer details are plain strings with no format checks; an e-mail address or telephone
        /// number is stored however it was typed.
        /// </summary>
        private String payerName = "";
        private String payerEmail = "";
        private String payerTelephone = "";
        private String payerIDCard = "";
        private String pid = "";
        private String orderNo = "";
        /// <summary>
        /// Amount kept as text, so its exact spelling is what reaches a sign source: "100" and
        /// "100.00" give different name=value pairs and therefore different digests.
        /// </summary>
        private String orderAmount = "";
        private String orderCurrency = "";
        /// <summary>
        /// Date-times are not parsed, so nothing here checks that orderExpireDatetime comes after
        /// orderDatetime or that either follows a given format.
        /// </summary>
        private String orderDatetime = "";
        private String orderExpireDatetime = "";
        private String productName = "";
        /// <summary>
        /// productPrice and productNum are also text; the class does not multiply them or compare
        /// the result with orderAmount.
        /// </summary>
        private String productPrice = "";
        private String productNum = "";
        private String productId = "";
        private String productDesc = "";
        /// <summary>
        /// Extension fields are stored as given; a value containing &amp; or = passes into a sign
        /// source unescaped, since StringUtil appends values verbatim.
        /// </summary>
        private String ext1 = "";
        private String ext2 = "";
        private String extTL = "";
        /// <summary>
        /// payType and issuerId are free text; no list of allowed values is enforced here.
        /// </summary>
        private String payType = "";
        private String issuerId = "";
        private String pan = "";
        private String tradeNature = "";
        /// <summary>
        /// Held like any other field; when it is appended with StringUtil.appendLastSignPara, a
        /// non-empty value becomes the final pair with no trailing &amp;, and an empty one adds
        /// nothing at all.
        /// </summary>
        private String key = "";

        /// <summary>
        /// Every getter and setter pair below follows the same pattern: the setter swaps the stored
        /// reference and the getter returns it, with no copying or trimming.
        /// </summary>
        public String getInputCharset()
        {
            return inputCharset;
        }

        public void setInputCharset(String inputCharset)
        {
            this.inputCharset = inputCharset;
        }

        public String getPickupUrl()
        {
            return pickupUrl;
        }

        public void setPickupUrl(String pickupUrl)
        {
            this.pickupUrl = pickupUrl;
        }

        public String getReceiveUrl()
        {
            return receiveUrl;
        }

        public void setReceiveUrl(String receiveUrl)
        {
            this.receiveUrl = receiveUrl;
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

        public String getMerchantId()
        {
            return merchantId;
        }

        public void setMerchantId(String merchantId)
        {
            this.merchantId = merchantId;
        }

        public String getPayerName()
        {
            return payerName;
        }

        public void setPayerName(String payerName)
        {
            this.payerName = payerName;
        }

        public String getPayerEmail()
        {
            return payerEmail;
        }

        public void setPayerEmail(String payerEmail)
        {
            this.payerEmail = payerEmail;
        }

        public String getPayerTelephone()
        {
            return payerTelephone;
        }

        public void setPayerTelephone(String payerTelephone)
        {
            this.payerTelephone = payerTelephone;
        }

        public String getPayerIDCard()
        {
            return payerIDCard;
        }

        public void setPayerIDCard(String payerIDCard)
        {
            this.payerIDCard = payerIDCard;
        }

        public String getPid()
        {
            return pid;
        }

        public void setPid(String pid)
        {
            this.pid = pid;
        }

        public String getOrderNo()
        {
            return orderNo;
        }

        public void setOrderNo(String orderNo)
        {
            this.orderNo = orderNo;
        }

        public String getOrderAmount()
        {
            return orderAmount;
        }

        public void setOrderAmount(String orderAmount)
        {
            this.orderAmount = orderAmount;
        }

        public String getOrderCurrency()
        {
            return orderCurrency;
        }

        public void setOrderCurrency(String orderCurrency)
        {
            this.orderCurrency = orderCurrency;
        }

        public String getOrderDatetime()
        {
            return orderDatetime;
        }

        public void setOrderDatetime(String orderDatetime)
        {
            this.orderDatetime = orderDatetime;
        }

        public String getOrderExpireDatetime()
        {
            return orderExpireDatetime;
        }

        public void setOrderExpireDatetime(String orderExpireDatetime)
        {
            this.orderExpireDatetime = orderExpireDatetime;
        }

        public String getProductName()
        {
            return productName;
        }

        public void setProductName(String productName)
        {
            this.productName = productName;
        }

        public String getProductPrice()
        {
            return productPrice;
        }

        public void setProductPrice(String productPrice)
        {
            this.productPrice = productPrice;
        }

        public String getProductNum()
        {
            return productNum;
        }

        public void setProductNum(String productNum)
        {
            this.productNum = productNum;
        }

        public String getProductId()
        {
            return productId;
        }

        public void setProductId(String productId)
        {
            this.productId = productId;
        }

        public String getProductDesc()
        {
            return productDesc;
        }

        public void setProductDesc(String productDesc)
        {
            this.productDesc = productDesc;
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

        public String getExtTL()
        {
            return extTL;
        }

        public void setExtTL(String extTL)
        {
            this.extTL = extTL;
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

        public String getPan()
        {
            return pan;
        }

        public void setPan(String pan)
        {
            this.pan = pan;
        }

        public String getTradeNature()
        {
            return tradeNature;
        }

        public void setTradeNature(String tradeNature)
        {
            this.tradeNature = tradeNature;
        }

        public String getKey()
        {
            return key;
        }

        public void setKey(String key)
        {
            this.key = key;
        }
    }
}
