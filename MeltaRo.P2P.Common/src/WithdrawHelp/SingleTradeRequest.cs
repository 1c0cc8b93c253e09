/*
 * Builds a single-payment request. The base constructor fills INFO with version "03" and data type
 * 2 and names the body element TRANS. This constructor then adds LEVEL to INFO and fills TRANS
 * from the given SingleTradePackage plus the merchant and business codes. Account type, account
 * property, currency and ID type are written as fixed literals rather than taken from the package.
 */
using System;
using System.Xml;

namespace MeltaRo.P2P.Common.WithdrawHelp
{
    /// <summary>
    /// 单笔代付请求包
    /// </summary>
    public class SingleTradeRequest : Request
    {
        SingleTradePackage single;
        /// <summary>
        /// 构造函数
        /// </summary>
        public SingleTradeRequest(
             SingleTradePackage single,
            string trxCode,                //菜单项2： 交易代码
            string userName,               //菜单项3： 系统用户名
            string password,               //菜单项4： 系统密码
            string reqSn,                  //菜单项5： 交易送验流水号
            int level,                     //菜单项6： 级别
            string businessCode,           //菜单项7： 业务代码
            string merchantId              //菜单项8：商户代码
            )
            : base(trxCode, "03", 2, userName, password, reqSn,"TRANS")
        {
            // LEVEL lands after SIGNED_MSG, because the base constructor has already appended its
            // whole INFO sequence.
            m_elInfo.AppendChild(CreateValueElement("LEVEL", level.ToString()));
            XmlElement body = m_elBody;
            body.AppendChild(CreateValueElement("BUSINESS_CODE", businessCode));
            body.AppendChild(CreateValueElement("MERCHANT_ID", merchantId));
            // Local time as 14 digits: four-digit year, month, day, 24-hour hour, minutes,
            // seconds.
            body.AppendChild(CreateValueElement("SUBMIT_TIME", DateTime.Now.ToString("yyyyMMddHHmmss")));
            // E_USER_CODE repeats merchantId rather than the package's EUserCode.
            body.AppendChild(CreateValueElement("E_USER_CODE", merchantId));
            body.AppendChild(CreateValueElement("VALIDATE", ""));
            body.AppendChild(CreateValueElement("CVV2", ""));
            // Values are read from the single parameter, so a null package throws
            // NullReferenceException here, after INFO is already built.
            body.AppendChild(CreateValueElement("BANK_CODE", single.BankCode));//代发行代码
            body.AppendChild(CreateValueElement("ACCOUNT_TYPE", "00"));        //账户类型，00指银行账户
            body.AppendChild(CreateValueElement("ACCOUNT_NO", single.AccountNo));     //账户号
            body.AppendChild(CreateValueElement("ACCOUNT_NAME", single.AccountName));   //账户名
            body.AppendChild(CreateValueElement("ACCOUNT_PROP", "0"));//账户性质
            // Written as a plain integer string, so a package whose amount was never set gives
            // "-1".
            body.AppendChild(CreateValueElement("AMOUNT", single.Amount.ToString()));  //金额，单位分
            body.AppendChild(CreateValueElement("CURRENCY", "CNY"));
            body.AppendChild(CreateValueElement("ID_TYPE", "0"));
            body.AppendChild(CreateValueElement("ID", single.ID));//身份ID
            body.AppendChild(CreateValueElement("SETTACCT", ""));
            body.AppendChild(CreateValueElement("TEL", single.Tel));//手机号码
            body.AppendChild(CreateValueElement("CUST_USERID", single.CustUserID));
            body.AppendChild(CreateValueElement("SETTGROUPFLAG", ""));
            body.AppendChild(CreateValueElement("SUMMARY", ""));
            body.AppendChild(CreateValueElement("REMARK", single.Remark));

        }
       

        public void addSingles(SingleTradePackage single)
        {
            // The constructor reads its parameter and not this field, which only this method
            // assigns.
            this.single = single;
        }
    }
}
