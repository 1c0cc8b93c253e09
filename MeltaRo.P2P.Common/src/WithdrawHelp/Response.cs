/*
 * Holds a parsed reply. ParseXML takes either a loaded XmlDocument or raw text, stores it as the
 * package, and then DoParseXML finds the INFO, BODY and TRANSRET elements and copies the INFO
 * header values into fields read through the properties. When an element is absent, its reference
 * stays null and its text field becomes "" rather than null. Subclasses can override ParseXML and
 * use GetText against any node to read their own values.
 */
using System;
using System.Xml;

namespace MeltaRo.P2P.Common.WithdrawHelp
{
    /// <summary>
    /// 支付平台回应数据包基类
    /// </summary>
    public class Response : CustomPackage
    {
        protected string m_strTrxCode;
        protected string m_strVersion;
        protected string m_strDataType;
        protected string m_strReqSn;
        protected string m_strRetCode;
        protected string m_strErrMsg;
        protected string m_strSignedMsg;
         protected string trans_ret_code;
        protected string trans_ret_msg;

        internal Response()
        {
        }

        /// <summary>
        /// 交易返回码
        /// </summary>
        public string Trans_ret_code
        {
            get { return trans_ret_code; }
            set { trans_ret_code = value; }
        }

        /// <summary>
        /// 交易返回信息
        /// </summary>
        public string Trans_ret_msg
        {
            get { return trans_ret_msg; }
            set { trans_ret_msg = value; }
        }

        /// <summary>
        /// 交易代码
        /// </summary>
        public string TrxCode
        {
            get { return m_strTrxCode; }
        }

        /// <summary>
        /// 接口版本号
        /// </summary>
        public string Version
        {
            get { return m_strVersion; }
        }

        /// <summary>
        /// 业务数据类型
        /// </summary>
        internal string DataType
        {
            get { return m_strDataType; }
        }

        /// <summary>
        /// 交易送验流水号
        /// </summary>
        public string ReqSn
        {
            get { return m_strReqSn; }
        }

        /// <summary>
        /// 返回码，“000000”表示成功
        /// </summary>
        public string RetCode
        {
            get { return m_strRetCode; }
            set { m_strRetCode = value; }
        }

        /// <summary>
        /// 错误描述
        /// </summary>
        public string ErrMsg
        {
            get { return m_strErrMsg; }
            set { m_strErrMsg = value; }
        }

        /// <summary>
        /// 签名字段
        /// </summary>
        internal string SignedMsg
        {
            get { return m_strSignedMsg; }
        }

        /// <summary>
        /// 解析应答包
        /// </summary>
        /// <param name="xmlDoc"></param>
        internal virtual void ParseXML(XmlDocument xmlDoc)
        {
            // The reference is stored as is, so later edits to xmlDoc are visible through
            // m_package.
            m_package = xmlDoc;

            DoParseXML();

        }

        /// <summary>
        /// 解析应答包
        /// </summary>
        /// <param name="xmlText"></param>
        internal virtual void ParseXML(string xmlText)
        {
            //具体将XML转换为数据项
            m_package = new XmlDocument();
            // LoadXml throws XmlException on malformed text before any field is set.
            m_package.LoadXml(xmlText);

            DoParseXML();
        }

        private void DoParseXML()
        {
            //设置通道节点
            m_elInfo = (XmlElement)m_package.SelectSingleNode("/AIPG/INFO");
            // SelectSingleNode returns null for an absent path and the cast of null succeeds, so a
            // reply without BODY or TRANSRET leaves those references null instead of throwing.
            m_elBody = (XmlElement)m_package.SelectSingleNode("/AIPG/BODY");          
            m_elTransRet = (XmlElement)m_package.SelectSingleNode("/AIPG/TRANSRET");
            // 取节点值
            m_strTrxCode = GetText("/AIPG/INFO/TRX_CODE/node()");
            m_strVersion = GetText("/AIPG/INFO/VERSION/node()");
            m_strDataType = GetText("/AIPG/INFO/DATA_TYPE/node()");
            m_strReqSn = GetText("/AIPG/INFO/REQ_SN/node()");
            m_strRetCode = GetText("/AIPG/INFO/RET_CODE/node()");
            m_strErrMsg = GetText("/AIPG/INFO/ERR_MSG/node()");
            m_strSignedMsg = GetText("/AIPG/INFO/SIGNED_MSG/node()");
        }

        protected string GetText(string xpath)
        {
            return GetText(m_package, xpath);
        }

        protected string GetText(XmlNode root, string xpath)
        {
            XmlNode node = root.SelectSingleNode(xpath);
            // node() selects the element's first child. An empty element, or one whose first child
            // is a CDATA section or a nested element, gives no node or a non-Text node, and "" is
            // returned. For example, <ERR_MSG>x</ERR_MSG> gives "x" and <ERR_MSG/> gives "".
            if (node == null || node.NodeType != XmlNodeType.Text)
                return "";

            return ((XmlText)node).Value;
        }
    }


}
