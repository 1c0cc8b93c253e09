/*
 * Builds the XML request document: a declaration naming the GBK encoding, a root element, an INFO
 * element, and a body element whose name the subclass chooses. The protected constructors fill
 * INFO with transaction code, version, data type, user name, password, request serial number and
 * an empty SIGNED_MSG, in that order, and then record the serial number for ReqSn. Subclasses then
 * append their own INFO and body children through CreateValueElement, which creates nodes in this
 * same document.
 */
using System;
using System.Xml;

namespace MeltaRo.P2P.Common.WithdrawHelp
{
    /// <summary>
    /// 支付平台请求数据包基类
    /// </summary>
    public class Request : CustomPackage
    {
        private string m_strReqSn;

        /// <summary>
        /// 创建基本Xml结构
        /// </summary>
        private Request()
        {
            //创建基本Xml结构
            m_package = new XmlDocument();

            // The declaration is appended before the root because XmlDocument accepts it only as
            // the first node.
            m_package.AppendChild(m_package.CreateXmlDeclaration("1.0", InternalConstants.Encode, null));

            XmlElement elRoot = m_package.CreateElement(InternalConstants.RootNode);
            m_elInfo = m_package.CreateElement("INFO");
            elRoot.AppendChild(m_elInfo);
            m_elBody = m_package.CreateElement("BODY");
            elRoot.AppendChild(m_elBody);

            // The root is attached last, after INFO and the body are already its children, so INFO
            // always comes before the body.
            m_package.AppendChild(elRoot);
        }


        private Request(string trx,string Note)
        {
            //创建基本Xml结构
            m_package = new XmlDocument();

            m_package.AppendChild(m_package.CreateXmlDeclaration("1.0", InternalConstants.Encode, null));

            XmlElement elRoot = m_package.CreateElement(InternalConstants.RootNode);
            m_elInfo = m_package.CreateElement("INFO");
            elRoot.AppendChild(m_elInfo);
            // The body element takes its name from Note, so passing "TRANS" gives a TRANS element
            // where the other constructor puts BODY.
            m_elBody = m_package.CreateElement(Note);
            elRoot.AppendChild(m_elBody);

            m_package.AppendChild(elRoot);
        }


        /// <summary>
        /// 创建基本Xml结构(带BODY节点名称)
        /// </summary>
        /// <param name="bodyNodeName"></param>
        private Request(string bodyNodeName)
        {
            //创建基本Xml结构
            m_package = new XmlDocument();

            m_package.AppendChild(m_package.CreateXmlDeclaration("1.0", InternalConstants.Encode, null));

            XmlElement elRoot = m_package.CreateElement(InternalConstants.RootNode);
            m_elInfo = m_package.CreateElement("INFO");
            elRoot.AppendChild(m_elInfo);
            m_elBody = m_package.CreateElement(bodyNodeName);
            elRoot.AppendChild(m_elBody);

            m_package.AppendChild(elRoot);
        }

        /// <summary>
        /// 返回请求流水号
        /// </summary>
        public string ReqSn
        {
            get { return m_strReqSn; }
        }

        /// <summary>
        /// 根据参数设置INFO节点
        /// </summary>
        /// <param name="trxCode"></param>
        /// <param name="version"></param>
        /// <param name="dataType"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="reqSn"></param>
        protected Request(string trxCode, string version, int dataType,
            string userName, string password, string reqSn,string Note)
            : this("100011",Note)        //调用自身构造函数
        {
            //设置INFO节点
            m_elInfo.AppendChild(CreateValueElement("TRX_CODE", trxCode));
            m_elInfo.AppendChild(CreateValueElement("VERSION", version));
            m_elInfo.AppendChild(CreateValueElement("DATA_TYPE", dataType.ToString()));

            // The user name is checked only after TRX_CODE, VERSION and DATA_TYPE are appended.
            // When it throws, the partly built object is never returned. Null, "" and more than 20
            // characters throw.
            if (userName == null || !System.Text.RegularExpressions.Regex.IsMatch(userName, "^.{1,20}$"))
                throw new FormatException("用户名格式错误，应为C(1,20)");
            m_elInfo.AppendChild(CreateValueElement("USER_NAME", userName));

            // The password is written as given, without any check.
            m_elInfo.AppendChild(CreateValueElement("USER_PASS", password));

            // 检查交易送验流水号
            if (reqSn == null || !System.Text.RegularExpressions.Regex.IsMatch(reqSn, "^.{1,30}$"))
                throw new FormatException("交易流水号错误，应为C(40)");
            // reqSn has passed a 1-to-30-character test here, while the bodyNodeName overload
            // allows up to 40, so a 35-character serial is accepted only through that overload.
            m_elInfo.AppendChild(CreateValueElement("REQ_SN", reqSn));

            // 创建空的SIGNED_MSG节点
            m_elInfo.AppendChild(m_package.CreateElement("SIGNED_MSG"));

            // 记录流水号
            m_strReqSn = reqSn;
        }

        /// <summary>
        /// 根据参数初始化INFO节点（带BODY节点名称）
        /// </summary>
        /// <param name="bodyNodeName"></param>
        /// <param name="trxCode"></param>
        /// <param name="version"></param>
        /// <param name="dataType"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="reqSn"></param>
        protected Request(string bodyNodeName, string trxCode, string version, int dataType,
            string userName, string password, string reqSn)
            : this(bodyNodeName)        //调用自身构造函数
        {
            //设置INFO节点
            m_elInfo.AppendChild(CreateValueElement("TRX_CODE", trxCode));
            m_elInfo.AppendChild(CreateValueElement("VERSION", version));
            m_elInfo.AppendChild(CreateValueElement("DATA_TYPE", dataType.ToString()));

            if (userName == null || !System.Text.RegularExpressions.Regex.IsMatch(userName, "^.{1,20}$"))
                throw new FormatException("用户名格式错误，应为C(1,20)");
            m_elInfo.AppendChild(CreateValueElement("USER_NAME", userName));

            m_elInfo.AppendChild(CreateValueElement("USER_PASS", password));

            // 检查交易送验流水号
            if (reqSn == null || !System.Text.RegularExpressions.Regex.IsMatch(reqSn, "^.{1,40}$"))
                throw new FormatException("交易流水号错误，应为C(40)");
            m_elInfo.AppendChild(CreateValueElement("REQ_SN", reqSn));

            // 创建空的SIGNED_MSG节点
            m_elInfo.AppendChild(m_package.CreateElement("SIGNED_MSG"));

            // 记录流水号
            m_strReqSn = reqSn;
        }


        /// <summary>
        /// 生成值节点
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        protected XmlElement CreateValueElement(string name, string value)
        {
            // Passing m_package makes the new element belong to this document, because
            // XmlNode.AppendChild rejects nodes created by a different document.
            return CreateValueElement(m_package, name, value);
        }

        /// <summary>
        /// 发送之前 <see cref="Connection.SendPackage"/> 调用
        /// </summary>
        internal virtual void BeforeSend()
        {
        }
    }
}
