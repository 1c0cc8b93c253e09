/*
 * Defines the exception that request validation throws. Each failure carries a short code such as
 * TX10009, a message and an optional detail text. The public code and message fields are paired by
 * their numeric suffix. The getters hand back the trimmed code, the base Message and the detail,
 * which generateSignMsg turns into its "code:message" error string.
 */
using System;

namespace ETSClient.com.tortara.ets.client 
{
    public class TrxException : Exception 
    {
		/// <summary>
		/// Codes run from TX10001 to TX10021, and checkSignParams always throws ERROR_CODE_n
		/// together with ERROR_MSG_n of the same number.
		/// </summary>
		public static String ERROR_CODE_1001 = "TX10001";
		public static String ERROR_CODE_1002 = "TX10002";
		public static String ERROR_CODE_1003 = "TX10003";
		public static String ERROR_CODE_1004 = "TX10004";
		public static String ERROR_CODE_1005 = "TX10005";
		public static String ERROR_CODE_1006 = "TX10006";
		public static String ERROR_CODE_1007 = "TX10007";
		public static String ERROR_CODE_1008 = "TX10008";
		public static String ERROR_CODE_1009 = "TX10009";
		public static String ERROR_CODE_1010 = "TX10010";
		public static String ERROR_CODE_1011 = "TX10011";
		public static String ERROR_CODE_1012 = "TX10012";
		public static String ERROR_CODE_1013 = "TX10013";
		public static String ERROR_CODE_1014 = "TX10014";
		public static String ERROR_CODE_1015 = "TX10015";
		public static String ERROR_CODE_1016 = "TX10016";
		public static String ERROR_CODE_1017 = "TX10017";
		public static String ERROR_CODE_1018 = "TX10018";
		public static String ERROR_CODE_1019 = "TX10019";
		public static String ERROR_CODE_1020 = "TX10020";
		public static String ERROR_CODE_1021 = "TX10021";
		/// <summary>
		/// Validation texts, one per code, passed as the exception message and shown to callers of
		/// sign after the code and a colon.
		/// </summary>
		public static String ERROR_MSG_1001 = "不支持的字符编码格式";
		public static String ERROR_MSG_1002 = "取货地址和通知地址不能同时为空";
		public static String ERROR_MSG_1003 = "取货地址不合法";
		public static String ERROR_MSG_1004 = "通知地址不合法";
		public static String ERROR_MSG_1005 = "版本号不合法";
		public static String ERROR_MSG_1006 = "商户号不合法";
		public static String ERROR_MSG_1007 = "付款人名称不合法";
		public static String ERROR_MSG_1008 = "付款人的email地址不合法";
		public static String ERROR_MSG_1009 = "订单号不合法";
		public static String ERROR_MSG_1010 = "订单金额不合法";
		public static String ERROR_MSG_1011 = "订单时间不能为空";
		public static String ERROR_MSG_1012 = "订单时间不合法";
		public static String ERROR_MSG_1013 = "产品名称不合法";
		public static String ERROR_MSG_1014 = "产品代码不合法";
		public static String ERROR_MSG_1015 = "产品描述信息不合法";
		public static String ERROR_MSG_1016 = "扩展参数1不合法";
		public static String ERROR_MSG_1017 = "扩展参数2不合法";
		public static String ERROR_MSG_1018 = "支付方式不合法";
		public static String ERROR_MSG_1019 = "签名类型不合法";
		public static String ERROR_MSG_1020 = "币种非人民币时，贸易类型字段必填";
		public static String ERROR_MSG_1021 = "贸易类型字段必须是GOODS或SERVICES，请正确填写";
		
		/// <summary>
		/// Both fields start as empty strings, so a getter never returns null when the matching
		/// constructor argument was given.
		/// </summary>
		public String iCode = "";
		public String iDetailMessage = "";

        public TrxException(String aCode, String aMessage)
    		: base(aMessage)
		{
    		// The code must not be null, because Trim is called on it directly while the exception
    		// is being built.
    		iCode = aCode.Trim();
		}
		
		public TrxException(String aCode, String aMessage, String aDetailMessage)
    		: base(aMessage)
		{
    		iCode = aCode.Trim();
    		// Same rule for the detail text: it is trimmed, so it must not be null. The
    		// two-argument constructor leaves it empty instead.
    		iDetailMessage = aDetailMessage.Trim();
		}
		
		public String getCode()
		{
    		return iCode;
		}

		public String getMessage()
		{
    		// Returns the text given to the base constructor, which generateSignMsg appends after
    		// the code.
    		return Message;
		}

		public String getDetailMessage()
		{
    		return iDetailMessage;
		}
	}
}
