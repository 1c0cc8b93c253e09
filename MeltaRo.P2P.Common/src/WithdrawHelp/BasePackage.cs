/*
 * Shared helpers for the XML packet classes: one turns a value into node-name text, the other
 * builds an element that holds a single text value.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Xml;

namespace MeltaRo.P2P.Common.WithdrawHelp
{
    public class BasePackage
    {
        /// <summary>
        /// 获取当前类型字段的描述信息，用于生成xmlnode的节点名
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected string GetField(object e)
        {
            // Null gives an empty string. An enum value uses the first DescriptionAttribute on its
            // matching enum member, falling back to ToString. Any other value uses ToString.
            if (null == e)
                return string.Empty;
            else if (e is Enum)
            {
                FieldInfo info = e.GetType().GetField(e.ToString());
                DescriptionAttribute[] attributes = (DescriptionAttribute[])info.GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attributes != null && attributes.Length > 0)
                    return attributes[0].Description;
                else
                    return e.ToString();
            }
            return e.ToString();

        }
        /// <summary>
        /// 创建当前节点的值
        /// </summary>
        /// <param name="doc">当前节点的xml文档</param>
        /// <param name="name">节点名</param>
        /// <param name="value">节点的值</param>
        /// <returns></returns>
        protected XmlElement CreateValueElement(XmlDocument doc, string name, string value)
        {
            // The element gets one text child, so a name "N" with value "5" yields <N>5</N>; the
            // caller must still append the element to a parent.
            XmlElement res = doc.CreateElement(name);
            res.AppendChild(doc.CreateTextNode(value));
            return res;
        }

    }
}
