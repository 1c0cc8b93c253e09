/*
 * Builds and checks payment signatures. To sign, generateSignMsg validates a RequestOrder with
 * checkSignParams, joins its fields in a fixed order with the key last via generateSignSrc, and
 * digests that string by sign type. To verify, verifySignMsg rebuilds a string from a
 * PaymentResult with generateVerifySrc, then either compares an MD5 digest or checks an RSA
 * signature against a certificate. Both paths build a log with the key masked and print it to the
 * console whether they succeed or not. Subclasses only decide how sign and verify reach these
 * helpers.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace ETSClient.com.tortara.ets.client.web 
{
    public abstract class AbstractMerchantClient
    {
        /// <summary>
        /// Anchored, so the whole amount text must be 1 to 10 decimal digits.
        /// </summary>
        private static Regex amountParttern = new Regex("^[0-9]{1,10}$");
        /// <summary>
        /// Anchored: order numbers are 1 to 50 characters of letters, digits, underscore or hyphen,
        /// so "A-1_2" passes and "A 1" fails.
        /// </summary>
        private static Regex orderIdPattern = new Regex("^[0-9a-zA-Z_-]{1,50}$");
        private static Regex numberParttern= new Regex("[1-9][1-9]*");

        /// <summary>
        /// checkSignParams accepts only 0 and 1 when signing, so SIGNTYPE_SHA_1 never reaches the
        /// digest switch through sign.
        /// </summary>
        public const int SIGNTYPE_MD5 = 0;
        public const int SIGNTYPE_CERT = 1;
        public const int SIGNTYPE_SHA_1= 2;
        public const int INPUTCHARSET_UTF8 = 1;
        public const int INPUTCHARSET_GBK = 2;
        public const int INPUTCHARSET_GB2312 = 3;
        public const String VERSION_PAYMENT_V1 = "v1.0"; 
        public const String VERSION_REFUND_V13 = "v1.3";
        public const String VERSION_QUERY_V15 = "v1.5";
        public const String VERSION_BATCHQUERY_V17 = "v1.7";
        public const int PAYTYPE_ALL = 0;
        public const int PAYTYPE_EBankPay = 1;
        public const int PAYTYPE_PrepaidCardPay = 2;
        public const int PAYTYPE_TelephonePay = 3;
        public const int PAYTYPE_EBankB2BPay = 4;
        public const int PAYTYPE_WapPay = 10;
        public const int PAYTYPE_CreditCardPay = 11;

        public abstract String sign(RequestOrder requestOrder);

        public abstract bool verify(PaymentResult paymentResult);

        /// <summary>
        /// Returns the signature on success. On a failed check it returns an error string instead,
        /// so callers must tell the two apart by content.
        /// </summary>
        protected String generateSignMsg(RequestOrder requestOrder)
        {
            StringBuilder logBuffer = new StringBuilder("");
            String signSrc = "";
            String signMsg = "";

            try 
            {
                logBuffer.Append("=== Tortara Java Version start ===\n"); 
                logBuffer.Append("= 1、 Check Parameters \n");
                // Validation runs first, so no signature source is built for an order that breaks
                // a rule.
                checkSignParams(requestOrder);

                logBuffer.Append("= 2、 Construction Trade Message \n");
                signSrc = generateSignSrc(requestOrder);
                // The key is part of the signed source, so each occurrence is replaced before
                // logging. The replacement is skipped for an empty key, because String.Replace
                // rejects an empty search value.
                logBuffer.Append(StringUtil.isEmpty(requestOrder.getKey()) ? signSrc : signSrc.Replace(requestOrder.getKey(), "******"));
                logBuffer.Append(" \n");

                logBuffer.Append("= 3、 Generated signature strings \n");
                // Safe to parse here because checkSignParams has already parsed this value and
                // limited it to 0 or 1.
                switch (int.Parse(requestOrder.getSignType()))
                {
                    case AbstractMerchantClient.SIGNTYPE_MD5:
                        signMsg = generateSignMsgOfMD5(signSrc);
                        break;
                    case AbstractMerchantClient.SIGNTYPE_CERT:
                        signMsg = generateSignMsgOfCert(signSrc);
                        break;
                    case AbstractMerchantClient.SIGNTYPE_SHA_1:
                        break;
                }
                logBuffer.Append(signMsg);
                logBuffer.Append(" \n");
                logBuffer.Append("___________________________________________\n");
            }
            catch (FormatException e)
            {
                // Reached when one of the int.Parse calls in checkSignParams meets non-numeric
                // text (charset, amount, pay type, sign type or currency). The order date is not
                // among them, since its FormatException is turned into a TrxException.
                return "000000:ILLEGALARGUMENTEXCEPTION";
            }
            catch (TrxException e)
            {
                // Produces for example "TX10009:" followed by the order-number message, taken from
                // the first rule that failed.
                return e.getCode() + ":" + e.getMessage();
            }
            finally
            {
				// Runs on success and on both error returns, so the partial log is printed even
				// when validation stopped early.
				Console.Out.WriteLine(logBuffer.ToString()); 
            }
            return signMsg;
        }


        /// <summary>
        /// Returns true only when the rebuilt source matches the received signature. A TrxException
        /// is printed and leaves the result false. Other exceptions, such as a sign type that
        /// Convert.ToInt16 cannot read, leave this method.
        /// </summary>
        protected bool verifySignMsg(PaymentResult paymentResult)
        {
            StringBuilder logBuffer = new StringBuilder();
            bool verifyResult = false;
            
            try 
            {
                logBuffer.Append("=== Tortara Java Version start ===\n"); 
                logBuffer.Append("= 1、 Generated verify strings \n");
                String verifySrc = generateVerifySrc(paymentResult);
                // Masks the key as generateSignMsg does; only MD5 sources contain it, because
                // generateVerifySrc appends the key only for that sign type.
                logBuffer.Append(StringUtil.isEmpty(paymentResult.getKey()) ? verifySrc : verifySrc.Replace(paymentResult.getKey(), "******"));
                logBuffer.Append(" \n");

                logBuffer.Append("= 2、 verify result \n");
				String signMsg = paymentResult.getSignMsg();
				switch (Convert.ToInt16(paymentResult.getSignType())) 
                {
					case SIGNTYPE_MD5:
						String md5sign = generateSignMsgOfMD5(verifySrc);
						// Plain ordinal comparison, so the received digest must match the output
						// of MD5Encode exactly, including letter case.
						if (md5sign.Equals(signMsg)) 
                        {
							verifyResult = true;
						}
						break;
					case SIGNTYPE_CERT:
                        String cerPath = null;

						// A certificate path on the result takes precedence; otherwise the path
						// comes from CertPathConfig, meaning the ini setting or the system32
						// default.
						if (StringUtil.isEmpty(paymentResult.getCertPath()))
						{
							cerPath = CertPathConfig.getCertPath();	
						} 
						else 
						{
							cerPath = paymentResult.getCertPath();
						}
						logBuffer.Append(""+ cerPath +" \n");
					   
						// RSA is checked over the UTF-8 bytes of the rebuilt source, and the
						// received signature is Base64-decoded before the check.
						verifyResult = SecurityUtil.verifyByRSA(cerPath,Encoding.UTF8.GetBytes(verifySrc),new Base64().decode(signMsg)); 
						break;
					// No check is done for this type, so the result stays false.
					case SIGNTYPE_SHA_1:
						break;
				}

                // Logs the received signature, not a computed one.
                logBuffer.Append(signMsg);
                logBuffer.Append(" \n");
                logBuffer.Append("___________________________________________\n");
            }
            catch (TrxException e)
            {
                Console.Out.WriteLine(e.Message);
            }
            finally
            {
                Console.Out.WriteLine(logBuffer.ToString());
            }
            return verifyResult;
        }

        /// <summary>
        /// Both signing and MD5 verification go through this method, so the two sides digest the
        /// same way.
        /// </summary>
        public String generateSignMsgOfMD5(String signSrc)
        {
            return SecurityUtil.MD5Encode(signSrc);
        }

        /// <summary>
        /// Delegates to SecurityUtil.MD5Encode, the same call the MD5 path makes.
        /// </summary>
        public String generateSignMsgOfCert(String signSrc)
        {
			return SecurityUtil.MD5Encode(signSrc);
        }

        /// <summary>
        /// Builds the signing source from the order fields in this fixed sequence, with the key
        /// appended last through appendLastSignPara. Reordering, adding or removing a field changes
        /// the source and therefore the signature.
        /// </summary>
        public String generateSignSrc(RequestOrder requestOrder)
        {
			StringBuilder buffer = new StringBuilder();
			StringUtil.appendSignPara(buffer,"inputCharset",requestOrder.getInputCharset().ToString());
			StringUtil.appendSignPara(buffer,"pickupUrl",requestOrder.getPickupUrl());
			StringUtil.appendSignPara(buffer,"receiveUrl",requestOrder.getReceiveUrl());
			StringUtil.appendSignPara(buffer,"version",requestOrder.getVersion());
			StringUtil.appendSignPara(buffer,"language",requestOrder.getLanguage().ToString());
			StringUtil.appendSignPara(buffer,"signType",requestOrder.getSignType().ToString());
			StringUtil.appendSignPara(buffer,"merchantId",requestOrder.getMerchantId());
			StringUtil.appendSignPara(buffer,"payerName",requestOrder.getPayerName());
			StringUtil.appendSignPara(buffer,"payerEmail",requestOrder.getPayerEmail());
			StringUtil.appendSignPara(buffer,"payerTelephone",requestOrder.getPayerTelephone());
			StringUtil.appendSignPara(buffer,"payerIDCard",requestOrder.getPayerIDCard());
			StringUtil.appendSignPara(buffer,"pid",requestOrder.getPid());
			StringUtil.appendSignPara(buffer,"orderNo",requestOrder.getOrderNo());
			StringUtil.appendSignPara(buffer,"orderAmount",requestOrder.getOrderAmount().ToString());
			StringUtil.appendSignPara(buffer,"orderCurrency",requestOrder.getOrderCurrency());
			StringUtil.appendSignPara(buffer,"orderDatetime",requestOrder.getOrderDatetime());
			StringUtil.appendSignPara(buffer,"orderExpireDatetime",requestOrder.getOrderExpireDatetime());
			StringUtil.appendSignPara(buffer,"productName",requestOrder.getProductName());
			StringUtil.appendSignPara(buffer,"productPrice",requestOrder.getProductPrice().ToString());
			StringUtil.appendSignPara(buffer,"productNum",requestOrder.getProductNum().ToString());
			StringUtil.appendSignPara(buffer,"productId",requestOrder.getProductId());
			StringUtil.appendSignPara(buffer,"productDesc",requestOrder.getProductDesc());
			StringUtil.appendSignPara(buffer,"ext1",requestOrder.getExt1());
			StringUtil.appendSignPara(buffer,"ext2",requestOrder.getExt2());
			StringUtil.appendSignPara(buffer,"extTL",requestOrder.getExtTL());
			StringUtil.appendSignPara(buffer,"payType",requestOrder.getPayType().ToString());
			StringUtil.appendSignPara(buffer,"issuerId",requestOrder.getIssuerId());
			StringUtil.appendSignPara(buffer,"pan",requestOrder.getPan());
			StringUtil.appendSignPara(buffer,"tradeNature",requestOrder.getTradeNature());
            // The key goes in through the last-parameter helper, so it always ends the string.
            StringUtil.appendLastSignPara(buffer,"key",requestOrder.getKey());
			return buffer.ToString();
        }

        /// <summary>
        /// Rebuilds the string a payment result was signed over. The common fields always come
        /// first; how the string ends depends on the sign type.
        /// </summary>
        public String generateVerifySrc(PaymentResult paymentResult)
        {
            StringBuilder buffer = new StringBuilder();
			StringUtil.appendSignPara(buffer,"merchantId",paymentResult.getMerchantId().ToString());
			StringUtil.appendSignPara(buffer,"version",paymentResult.getVersion());
			StringUtil.appendSignPara(buffer,"language",paymentResult.getLanguage().ToString());
			StringUtil.appendSignPara(buffer,"signType",paymentResult.getSignType().ToString());
			StringUtil.appendSignPara(buffer,"payType",paymentResult.getPayType().ToString());
			StringUtil.appendSignPara(buffer,"issuerId",paymentResult.getIssuerId());
			StringUtil.appendSignPara(buffer,"paymentOrderId",paymentResult.getPaymentOrderId());
			StringUtil.appendSignPara(buffer,"orderNo",paymentResult.getOrderNo());
			StringUtil.appendSignPara(buffer,"orderDatetime",paymentResult.getOrderDatetime());
			StringUtil.appendSignPara(buffer,"orderAmount",paymentResult.getOrderAmount().ToString());
			StringUtil.appendSignPara(buffer,"payDatetime",paymentResult.getPayDatetime());
			StringUtil.appendSignPara(buffer,"payAmount",paymentResult.getPayAmount());
			StringUtil.appendSignPara(buffer,"ext1",paymentResult.getExt1());
			StringUtil.appendSignPara(buffer,"ext2",paymentResult.getExt2());
			StringUtil.appendSignPara(buffer,"payResult",paymentResult.getPayResult());
            StringUtil.appendSignPara(buffer, "errorCode", paymentResult.getErrorCode());
			// For MD5 the source ends with returnDatetime and then the key. For CERT it ends with
			// returnDatetime and has no key. For SHA_1 it stops after errorCode.
			switch (Convert.ToInt16(paymentResult.getSignType())) 
            {
				case SIGNTYPE_MD5:
					StringUtil.appendSignPara(buffer,"returnDatetime",paymentResult.getReturnDatetime());
					StringUtil.appendLastSignPara(buffer,"key",paymentResult.getKey());
					break;
				case SIGNTYPE_CERT:
					StringUtil.appendLastSignPara(buffer,"returnDatetime",paymentResult.getReturnDatetime());
					break;
				case SIGNTYPE_SHA_1:
					break;
			}
			return buffer.ToString();
        }

        /// <summary>
        /// Checks the order field by field and throws a TrxException for the first rule broken, so
        /// each call reports one code. Non-numeric charset, amount, pay type, sign type or currency
        /// text throws FormatException from int.Parse instead.
        /// </summary>
        protected void checkSignParams(RequestOrder requestOrder )
        {
            // The charset is optional; when present it must be 1, 2 or 3.
            if (!StringUtil.isEmpty(requestOrder.getInputCharset()))
            {
                int inputCharset = int.Parse(requestOrder.getInputCharset());

                if (inputCharset != INPUTCHARSET_UTF8 && inputCharset != INPUTCHARSET_GBK && inputCharset != INPUTCHARSET_GB2312)
                {
                    throw new TrxException(TrxException.ERROR_CODE_1001, TrxException.ERROR_MSG_1001);
                }
            }

            String pickupUrl = requestOrder.getPickupUrl();
            String receiveUrl = requestOrder.getReceiveUrl();
	
            // At least one of the two URLs is required, and each one given must start with "http".
            // The match is case-sensitive and also covers "https".
            if (StringUtil.isEmpty(pickupUrl) && StringUtil.isEmpty(receiveUrl)) 
            {
                throw new TrxException(TrxException.ERROR_CODE_1002, TrxException.ERROR_MSG_1002);
            }
				
            if (!StringUtil.isEmpty(pickupUrl) && !pickupUrl.StartsWith("http"))
            {
                throw new TrxException(TrxException.ERROR_CODE_1003, TrxException.ERROR_MSG_1003);
            }		

            if (!StringUtil.isEmpty(receiveUrl) && !receiveUrl.StartsWith("http"))
            {
                throw new TrxException(TrxException.ERROR_CODE_1004, TrxException.ERROR_MSG_1004);
            }
				
            // Only the payment version "v1.0" is accepted here; the other version constants are
            // not valid for signing.
            if (!VERSION_PAYMENT_V1.Equals(requestOrder.getVersion())) 
            {
                throw new TrxException(TrxException.ERROR_CODE_1005, TrxException.ERROR_MSG_1005);
            }
				
            if (StringUtil.isEmpty(requestOrder.getMerchantId())) 
            {
                throw new TrxException(TrxException.ERROR_CODE_1006, TrxException.ERROR_MSG_1006);
            }
				
            if (!StringUtil.isEmpty(requestOrder.getPayerName()) && (requestOrder.getPayerName().Length > 32)) 
            {
                throw new TrxException(TrxException.ERROR_CODE_1007, TrxException.ERROR_MSG_1007);				
            }
				
            if (!StringUtil.isEmpty(requestOrder.getPayerEmail()) && (requestOrder.getPayerEmail().Length > 50)) 
            {
                throw new TrxException(TrxException.ERROR_CODE_1008, TrxException.ERROR_MSG_1008);				
            }
				
            String orderId = requestOrder.getOrderNo();
            if (StringUtil.isEmpty(orderId) || orderId.Length > 50 || !isPatternMatcher(orderIdPattern,orderId)) 
            {
                throw new TrxException(TrxException.ERROR_CODE_1009, TrxException.ERROR_MSG_1009);
            }
				
            // The amount is parsed as an int before the checks, so text such as "00100" is treated
            // as 100 and passes. Zero and negative values are rejected.
            int orderAmount = int.Parse(requestOrder.getOrderAmount());
            if (orderAmount <= 0 || !isPatternMatcher(amountParttern,orderAmount.ToString())) 
            {
                throw new TrxException(TrxException.ERROR_CODE_1010, TrxException.ERROR_MSG_1010);
            }

				
            if (StringUtil.isEmpty(requestOrder.getOrderDatetime())) 
            {
                 throw new TrxException(TrxException.ERROR_CODE_1011, TrxException.ERROR_MSG_1011);
            }
				
            try 
            {
                // The order time must match the exact 14-digit pattern yyyyMMddHHmmss. The parse
                // is done only to reject bad input, and its result is discarded.
                DateTime.ParseExact(requestOrder.getOrderDatetime(),"yyyyMMddHHmmss",null);
			}
			catch (FormatException e)
			{
				String detailMessage = e.Message;
				throw new TrxException(TrxException.ERROR_CODE_1012, TrxException.ERROR_MSG_1012);
			}
				
			if (!StringUtil.isEmpty(requestOrder.getProductName()) &&  (requestOrder.getProductName().Length > 256)) 
            {
                throw new TrxException(TrxException.ERROR_CODE_1013, TrxException.ERROR_MSG_1013);
            }
				
			if (!StringUtil.isEmpty(requestOrder.getProductId()) && (requestOrder.getProductId().Length > 20)) 
            {
				throw new TrxException(TrxException.ERROR_CODE_1014, TrxException.ERROR_MSG_1014);
			}
				
			if (!StringUtil.isEmpty(requestOrder.getProductDesc()) && (requestOrder.getProductDesc().Length > 400)) 
            {
				throw new TrxException(TrxException.ERROR_CODE_1015, TrxException.ERROR_MSG_1015);				
			}
				
			if (!StringUtil.isEmpty(requestOrder.getExt1()) && (requestOrder.getExt1().Length > 128)) 
            {
				throw new TrxException(TrxException.ERROR_CODE_1016, TrxException.ERROR_MSG_1016);				
			}
				
			if (!StringUtil.isEmpty(requestOrder.getExt2()) && (requestOrder.getExt2().Length > 128)) 
            {
				throw new TrxException(TrxException.ERROR_CODE_1017, TrxException.ERROR_MSG_1017);
			}
				
			// Accepted pay types are 0, 1, 2, 3, 4, 10 and 11; any other number gives code
			// TX10018.
			int payType = int.Parse(requestOrder.getPayType());
			if (payType != PAYTYPE_EBankPay && payType != PAYTYPE_PrepaidCardPay && payType != PAYTYPE_TelephonePay && 
			    payType != PAYTYPE_EBankB2BPay && payType != PAYTYPE_WapPay && payType != PAYTYPE_CreditCardPay && payType != PAYTYPE_ALL) 
            {
				throw new TrxException(TrxException.ERROR_CODE_1018, TrxException.ERROR_MSG_1018);
            }
				
			int signType = int.Parse(requestOrder.getSignType());
			if (signType != SIGNTYPE_MD5 && signType != SIGNTYPE_CERT) 
            {
				throw new TrxException(TrxException.ERROR_CODE_1019, TrxException.ERROR_MSG_1019);
			}
				
			// With no currency, tradeNature is not checked at all.
			if (!StringUtil.isEmpty(requestOrder.getOrderCurrency()))
			{
				// For currency 0 or 156, tradeNature is optional but must be exactly GOODS or
				// SERVICES when given.
				if (int.Parse(requestOrder.getOrderCurrency()) == 0 ||  156 == int.Parse(requestOrder.getOrderCurrency())) 
				{
					if (!StringUtil.isEmpty(requestOrder.getTradeNature()) && (!"GOODS".Equals(requestOrder.getTradeNature()) && !"SERVICES".Equals(requestOrder.getTradeNature()))) 
					{
						throw new TrxException(TrxException.ERROR_CODE_1021, TrxException.ERROR_MSG_1021);
					}
				} 
				else 
				{
					// For any other currency, tradeNature is required and must be exactly GOODS or
					// SERVICES, in upper case.
					if (StringUtil.isEmpty(requestOrder.getTradeNature())) 
					{
						throw new TrxException(TrxException.ERROR_CODE_1020, TrxException.ERROR_MSG_1020);
					}
					
					if (!"GOODS".Equals(requestOrder.getTradeNature()) && !"SERVICES".Equals(requestOrder.getTradeNature())) 
					{
						throw new TrxException(TrxException.ERROR_CODE_1021, TrxException.ERROR_MSG_1021);
					}
				}
			}
        }
    

        /// <summary>
        /// IsMatch looks for a match anywhere in the text, so it is the ^ and $ anchors in the
        /// patterns that force the whole string to match.
        /// </summary>
        protected bool isPatternMatcher(Regex regex, String matherStr)
        {
            return regex.IsMatch(matherStr);
        }
    }
}
