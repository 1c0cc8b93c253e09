/*
 * Base for detail packets, which read values by XPath relative to a root node that a derived class
 * must assign first.
 */
using System.Xml;

namespace MeltaRo.P2P.Common.WithdrawHelp
{
    /// <summary>
    /// 明细报文类
    /// 所有明细报文都继承该类
    /// </summary>
    public class DetailPackage:BasePackage
    {
        protected XmlNode root = null;
        /// <summary>
        /// 根据XPATH获取节点的值
        /// </summary>
        /// <param name="xpath"></param>
        /// <returns></returns>
        protected string GetText(string xpath)
        {
            // Only a text node counts, so the XPath must select one, e.g. "A/B/text()"; any other
            // match, or no match, gives an empty string.
            XmlNode xn = root.SelectSingleNode(xpath);
            if (xn == null || xn.NodeType != XmlNodeType.Text)
                return "";
            return ((XmlText)xn).Value;
        }
        public DetailPackage()
        {

            
        }

    }
}
