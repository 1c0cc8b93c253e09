/*
 * Holds one withdrawal detail record, checks each field as it is assigned, and turns the record
 * into a TRANS_DETAIL XML element for a larger request document. Setters throw FormatException on
 * bad values, and the parameterised constructor assigns through them, so construction stops at the
 * first bad argument. The parameterless constructor leaves the required strings null and the
 * amount at -1, so those properties must be set before Validate passes. ToNode always writes the
 * required fields and writes optional ones only when they hold something, passing each value
 * through GetField and CreateValueElement from DetailPackage.
 */
using System;
using System.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;


namespace MeltaRo.P2P.Common.WithdrawHelp
{
    /// <summary>
    /// 资金下拨每笔交易详情包
    /// 生成<TRANS_DETAIL>节点以及子节点
    /// </summary>
    public class DetailRequest : DetailPackage
    {
        private string m_strSn;
        private string m_strEUserCode;
        private string m_strBankCode;
        /// <summary>
        /// Starts as AccountType.Default from the parameterless constructor; ToNode treats that
        /// member as "not chosen" and leaves ACCOUNT_TYPE out.
        /// </summary>
        private AccountType m_enumAccountType;
        private string m_strAccountNo;
        private string m_strAccountName;
        private string m_strProvince;
        private string m_strCity;
        private string m_strBankName;
        private AccountProp m_enumAccountProp;
        /// <summary>
        /// -1 means no amount has been set. The Amount setter never stores anything below 1, so
        /// ToNode (which skips AMOUNT) and Validate (which throws) both rely on a value below 1
        /// meaning the default constructor ran alone.
        /// </summary>
        private long m_nAmount;
        private Currency m_strCurrency;
        private string m_strProtocol;
        private string m_strProtocolUserID;
        private IDType m_enumIDType;
        private string m_strID;
        private string m_strTel;
        private string m_strCustUserID;
        private string m_strRemark;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public DetailRequest()
        {
            // 设置默认构造函数
            this.m_nAmount = -1;
            // ToNode leaves out ACCOUNT_TYPE and ID_TYPE while they stay Default, but it writes
            // ACCOUNT_PROP whatever its value, so this default is sent as is unless it is
            // replaced.
            this.m_enumAccountProp = AccountProp.Default;
            this.m_enumAccountType = AccountType.Default;
            this.m_enumIDType = IDType.Default;
        }

        /// <summary>
        /// 带参数的构造函数
        /// </summary>
        /// 
        public DetailRequest(
            string strSn,
            string strEUserCode,
            string strBankCode,
            AccountType enumAccountType,
            string strAccountNo,
            string strAccountName,
            string strProvince,
            string strCity,
            string strBankName,
            AccountProp enumAccountProp,
            long nAmount,
            Currency enumCurrency,
            string strProtocol,
            string strProtocolUserID,
            IDType enumIDType,
            string strID,
            string strTel,
            string strCustUserID,
            string strRemark
            ) :
            this()
        {
            // Assigning through the properties rather than the fields runs every setter check in
            // this order, so when both Sn and BankCode are bad the exception reports the record
            // number. The enum-typed properties and Currency accept any value.
            Sn = strSn;
            EUserCode = strEUserCode;
            BankCode = strBankCode;
            AccountType = enumAccountType;
            AccountNo = strAccountNo;
            AccountName = strAccountName;
            Province = strProvince;
            City = strCity;
            BankName = strBankName;
            AccountProp = enumAccountProp;
            Amount = nAmount;
            Currency = enumCurrency;
            Protocol = strProtocol;
            ProtocolUserID = strProtocolUserID;
            IDType = enumIDType;
            ID = strID;
            Tel = strTel;
            CustUserID = strCustUserID;
            Remark = strRemark;
        }

        #region 属性 && 字段检查
        /// <summary>
        /// 记录号读写属性
        /// </summary>
        public string Sn
        {
            get { return m_strSn; }
            set
            {
                // Required: null or "" throws. One to four characters of any kind are allowed, so
                // "1" and "0001" pass and "12345" throws.
                if (value == null || !System.Text.RegularExpressions.Regex.IsMatch(value, "^.{1,4}$"))
                    throw new FormatException("记录号格式错误，应为C(1,4)");
                m_strSn = value;
            }
        }

        /// <summary>
        /// 银联电子支付平台的用户编号
        /// </summary>
        public string EUserCode
        {
            get { return m_strEUserCode; }
            set
            {
                // Optional: null skips the check, and "" matches the zero-length case. ToNode
                // treats both as absent. More than 20 characters throws.
                if (value != null && !System.Text.RegularExpressions.Regex.IsMatch(value, "^.{0,20}$"))
                    throw new FormatException("银联网络用户编号格式错误，应为C(1,20)");
                m_strEUserCode = value;
            }
        }

        /// <summary>
        /// 银行代号
        /// </summary>
        public string BankCode
        {
            get { return m_strBankCode; }
            set
            {
                // Exactly three characters of any kind: "abc" passes, while "ab", "abcd" and null
                // throw.
                if (value == null || !System.Text.RegularExpressions.Regex.IsMatch(value, "^.{3}$"))
                    throw new FormatException("银行代号格式错误，应为C(3)");
                m_strBankCode = value;
            }
        }

        /// <summary>
        /// 账号类型
        /// </summary>
        public AccountType AccountType
        {
            get { return m_enumAccountType; }
            set { m_enumAccountType = value; }
        }

        /// <summary>
        /// 账号
        /// </summary>
        public string AccountNo
        {
            get { return m_strAccountNo; }
            set
            {
                // Digits only, 1 to 32 of them. Spaces or separators make it throw, so "1234 5678"
                // and "12-34" are rejected and "12345678" is stored.
                if (value == null || !System.Text.RegularExpressions.Regex.IsMatch(value, @"^\d{1,32}$"))
                    throw new FormatException("账号格式错误，应为C(1,20)");
                m_strAccountNo = value;
            }
        }

        /// <summary>
        /// 账户名
        /// </summary>
        public string AccountName
        {
            get { return m_strAccountName; }
            set
            {
                // Any characters, 1 to 32 of them. An empty name throws here, so only the
                // parameterless constructor can leave this field null.
                if (value == null || !System.Text.RegularExpressions.Regex.IsMatch(value, "^.{1,32}$"))
                    throw new FormatException("账户名错误，应为C(1,20)");
                m_strAccountName = value;
            }
        }

        /// <summary>
        /// 开户行省份
        /// </summary>
        public string Province
        {
            get { return m_strProvince; }
            set
            {
                // Only the length is checked, so suffix words such as those named in the message
                // are neither stripped nor rejected.
                if (value != null && !System.Text.RegularExpressions.Regex.IsMatch(value, "^.{0,20}$"))
                    throw new FormatException("开户行所在省份格式错误，应为C(1,20)，不带“省”或“自治区”");
                m_strProvince = value;
            }
        }

        /// <summary>
        /// 开户行城市
        /// </summary>
        public string City
        {
            get { return m_strCity; }
            set
            {
                if (value != null && !System.Text.RegularExpressions.Regex.IsMatch(value, "^.{0,20}$"))
                    throw new FormatException("开户行所在城市格式错误，应为C(1,20)，不带“市”");
                m_strCity = value;
            }
        }

        /// <summary>
        /// 开户行名称
        /// </summary>
        public string BankName
        {
            get { return m_strBankName; }
            set
            {
                // The bank name allows up to 60 characters, the same limit as ProtocolUserID and
                // the longest of the text fields.
                if (value != null && !System.Text.RegularExpressions.Regex.IsMatch(value, "^.{0,60}$"))
                    throw new FormatException("开户行名称格式错误，应为C(1,60)");
                m_strBankName = value;
            }
        }

        /// <summary>
        /// 账户性质
        /// </summary>
        public AccountProp AccountProp
        {
            get { return m_enumAccountProp; }
            set { m_enumAccountProp = value; }
        }

        /// <summary>
        /// 交易金额
        /// </summary>
        public long Amount
        {
            get { return m_nAmount; }
            set
            {
                // Accepted range is 1 to 999999999998 inclusive. For example, 0 and -5 throw and
                // 150 is stored as 150. When the setter throws, the field keeps its previous
                // value, which may still be the -1 from construction.
                if (value <= 0 || value >= 999999999999)
                    throw new FormatException("金额格式错误，应为N(1,12)，单位为分");
                m_nAmount = value;
            }
        }

        /// <summary>
        /// 币种
        /// </summary>
        public Currency Currency
        {
            get { return m_strCurrency; }
            set { m_strCurrency = value; }
        }

        /// <summary>
        /// 协议号
        /// </summary>
        public string Protocol
        {
            get { return m_strProtocol; }
            set
            {
                if (value != null && !System.Text.RegularExpressions.Regex.IsMatch(value, "^.{0,20}$"))
                    throw new FormatException("协议号格式错误，应为C(1,20)");
                m_strProtocol = value;
            }
        }

        /// <summary>
        /// 协议用户编号
        /// </summary>
        public string ProtocolUserID
        {
            get { return m_strProtocolUserID; }
            set
            {
                if (value != null && !System.Text.RegularExpressions.Regex.IsMatch(value, "^.{0,60}$"))
                    throw new FormatException("协议用户编号格式错误，应为C(1,60)");
                m_strProtocolUserID = value;
            }
        }

        /// <summary>
        /// 证件类型
        /// </summary>
        public IDType IDType
        {
            get { return m_enumIDType; }
            set { m_enumIDType = value; }
        }

        /// <summary>
        /// 证件号
        /// </summary>
        public string ID
        {
            get { return m_strID; }
            set
            {
                if (value != null && !System.Text.RegularExpressions.Regex.IsMatch(value, "^.{0,22}$"))
                    throw new FormatException("证件号格式错误，应为C(1,22)");
                m_strID = value;
            }
        }

        /// <summary>
        /// 手机号/小灵通电话
        /// </summary>
        public string Tel
        {
            get { return m_strTel; }
            set
            {
                // Only the length is checked, up to 13 characters, so letters or a leading "+"
                // pass.
                if (value != null && !System.Text.RegularExpressions.Regex.IsMatch(value, "^.{0,13}$"))
                    throw new FormatException("手机号/小灵通格式错误，应为C(1,13)");
                m_strTel = value;
            }
        }

        /// <summary>
        /// 自定义用户号
        /// </summary>
        public string CustUserID
        {
            get { return m_strCustUserID; }
            set
            {
                if (value != null && !System.Text.RegularExpressions.Regex.IsMatch(value, "^.{0,20}$"))
                    throw new FormatException("自定义用户号格式错误，应为C(1,20)");
                m_strCustUserID = value;
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return m_strRemark; }
            set
            {
                // The remark allows up to 50 characters. Null or "" is stored and then left out of
                // the XML.
                if (value != null && !System.Text.RegularExpressions.Regex.IsMatch(value, "^.{0,50}$"))
                    throw new FormatException("备注格式错误，应为C(1,50)");
                m_strRemark = value;
            }
        }
        #endregion

        #region 生成<TRANS_DETAIL>节点以及子节点
        /// <summary>
        /// 生成<TRANS_DETAIL>节点以及子节点
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        internal XmlElement ToNode(XmlDocument doc)
        {
            // Children are appended in a fixed order. SN, BANK_CODE, ACCOUNT_NO, ACCOUNT_NAME and
            // ACCOUNT_PROP are written whether or not they were set, and Validate is what checks
            // the first four are non-empty. The element is created from doc so it can be appended
            // inside that document, and it is returned without a parent.
            XmlElement elTransDetail = doc.CreateElement("TRANS_DETAIL");
            elTransDetail.AppendChild(CreateValueElement(doc, "SN", GetField(m_strSn)));
            // Optional strings follow one rule: null or "" means the element is left out entirely
            // rather than written empty.
            if (m_strEUserCode != null && m_strEUserCode.Length > 0)
                elTransDetail.AppendChild(CreateValueElement(doc, "E_USER_CODE", GetField(m_strEUserCode)));
            elTransDetail.AppendChild(CreateValueElement(doc, "BANK_CODE", GetField(m_strBankCode)));
            if (m_enumAccountType != AccountType.Default)
                elTransDetail.AppendChild(CreateValueElement(doc, "ACCOUNT_TYPE", GetField(m_enumAccountType)));
            elTransDetail.AppendChild(CreateValueElement(doc, "ACCOUNT_NO", GetField(m_strAccountNo)));
            elTransDetail.AppendChild(CreateValueElement(doc, "ACCOUNT_NAME", GetField(m_strAccountName)));

            if (m_strProvince != null && m_strProvince.Length > 0)
                elTransDetail.AppendChild(CreateValueElement(doc, "PROVINCE", GetField(m_strProvince)));
            if (m_strCity != null && m_strCity.Length > 0)
                elTransDetail.AppendChild(CreateValueElement(doc, "CITY", GetField(m_strCity)));
            if (m_strBankName != null && m_strBankName.Length > 0)
                elTransDetail.AppendChild(CreateValueElement(doc, "BANK_NAME", GetField(m_strBankName)));

            elTransDetail.AppendChild(CreateValueElement(doc, "ACCOUNT_PROP", GetField(m_enumAccountProp)));
            // AMOUNT is written only when above zero, so a record whose amount was never set
            // produces no AMOUNT element instead of "-1".
            if (m_nAmount > 0)
                elTransDetail.AppendChild(CreateValueElement(doc, "AMOUNT", GetField(m_nAmount)));
            // CURRENCY appears only when the field differs from Currency.Default.
            if (m_strCurrency != Currency.Default)
                elTransDetail.AppendChild(CreateValueElement(doc, "CURRENCY", GetField(m_strCurrency)));

            if (m_strProtocol != null && m_strProtocol.Length > 0)
                elTransDetail.AppendChild(CreateValueElement(doc, "PROTOCOL", GetField(m_strProtocol)));
            if (m_strProtocolUserID != null && m_strProtocolUserID.Length > 0)
                elTransDetail.AppendChild(CreateValueElement(doc, "PROTOCOL_USERID", GetField(m_strProtocolUserID)));
            if (m_enumIDType != IDType.Default)
                elTransDetail.AppendChild(CreateValueElement(doc, "ID_TYPE", GetField(m_enumIDType)));
            if (m_strID != null && m_strID.Length > 0)
                elTransDetail.AppendChild(CreateValueElement(doc, "ID", GetField(m_strID)));

            if (m_strTel != null && m_strTel.Length > 0)
                elTransDetail.AppendChild(CreateValueElement(doc, "TEL", GetField(m_strTel)));
            if (m_strCustUserID != null && m_strCustUserID.Length > 0)
                elTransDetail.AppendChild(CreateValueElement(doc, "CUST_USERID", GetField(m_strCustUserID)));
            if (m_strRemark != null && m_strRemark.Length > 0)
                elTransDetail.AppendChild(CreateValueElement(doc, "REMARK", GetField(m_strRemark)));

            return elTransDetail;
        }
        #endregion

        #region 检查报文,看字段是否完整
        /// <summary>
        /// Checks, in order, the four required strings and then the amount, and throws on the first
        /// that fails. It does not re-run the length rules, because the setters already enforced
        /// them. The -1 left by the parameterless constructor fails the amount test.
        /// </summary>
        public void Validate()
        {
            if (m_strSn == null || m_strSn == "") throw new FormatException("记录号不能为空");
            if (m_strBankCode == null || m_strBankCode == "") throw new FormatException("银行代号不能为空");
            if (m_strAccountNo == null || m_strAccountNo == "") throw new FormatException("帐号号不能为空");
            if (m_strAccountName == null || m_strAccountName == "") throw new FormatException("账户名不能为空");
            if (m_nAmount < 1) throw new FormatException("交易金额应为1至999999999999间的整数");
        }
        #endregion
    }
}
