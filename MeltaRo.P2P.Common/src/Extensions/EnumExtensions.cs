/*
 * Reads an enum member's Description attribute, falling back to the member name.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace MeltaRo.P2P.Common.Extensions
{
    /// <summary>
    /// 枚举扩展方法
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// 读取枚举成员的 [Description]；没有时返回成员名（未定义的值返回其数字）
        /// </summary>
        public static string ToDescription(this Enum value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            // For a value that is not a named member, such as 7 in an enum without 7, ToString
            // gives "7", GetField finds nothing and "7" is returned.
            FieldInfo field = value.GetType().GetField(value.ToString());
            if (field == null)
            {
                return value.ToString();
            }
            var attribute = field.GetCustomAttribute<DescriptionAttribute>(false);
            return attribute == null ? field.Name : attribute.Description;
        }
    }
}
