/*
 * Converts values and copies property values by name through reflection, with every conversion
 * going through the private ChangeType. It unwraps Nullable<T>, passes through values already of
 * the target type, and handles enums and Guid before falling back to Convert.ChangeType. SetValue
 * throws on a property it cannot write, while ConvertToEntity skips properties that are missing,
 * read-only or fail to convert.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace MeltaRo.P2P.Common.Extensions
{
    /// <summary>
    /// 对象扩展方法：类型转换、按名称赋值、实体转换
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// 把对象转换为指定类型，转换失败时引发异常
        /// </summary>
        public static T CastTo<T>(this object value)
        {
            return (T)ChangeType(value, typeof(T));
        }

        /// <summary>
        /// 把对象转换为指定类型，为空或转换失败时返回默认值
        /// </summary>
        public static T CastTo<T>(this object value, T defaultValue)
        {
            try
            {
                // A null value returns defaultValue before any conversion, so CastTo<int?>(null,
                // 5) gives 5 rather than null.
                return value == null ? defaultValue : CastTo<T>(value);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// 字符串转为布尔值，无法识别时返回默认值
        /// </summary>
        public static bool ToBoolean(this string value, bool defaultValue)
        {
            bool result;
            // TryParse accepts only "true" or "false" in any letter case; "1" or "yes" give
            // defaultValue.
            return bool.TryParse(value, out result) ? result : defaultValue;
        }

        /// <summary>
        /// 按属性名把新值写入对象，返回该对象
        /// </summary>
        public static T SetValue<T>(this T entity, List<UpdateProperty> propertys)
        {
            foreach (var item in propertys)
            {
                // Names match case-sensitively against the runtime type; properties already
                // written before a failing name stay written.
                PropertyInfo property = entity.GetType().GetProperty(item.Name);
                if (property == null || !property.CanWrite)
                {
                    throw new ArgumentException("属性 " + item.Name + " 不存在或不可写", "propertys");
                }
                property.SetValue(entity, ChangeType(item.Value, property.PropertyType));
            }
            return entity;
        }

        /// <summary>
        /// 新建 T 的实例，并把源对象中同名、可转换的属性值复制过去
        /// </summary>
        public static T ConvertToEntity<T>(this object source) where T : new()
        {
            var entity = new T();
            if (source == null)
            {
                return entity;
            }
            foreach (PropertyInfo from in source.GetType().GetProperties())
            {
                PropertyInfo to = typeof(T).GetProperty(from.Name);
                if (to == null || !to.CanWrite || !from.CanRead || from.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                try
                {
                    to.SetValue(entity, ChangeType(from.GetValue(source), to.PropertyType));
                }
                catch (Exception)
                {
                    // 类型不兼容的同名属性不复制
                }
            }
            return entity;
        }

        private static object ChangeType(object value, Type type)
        {
            // For int? the target is int; null is refused only for non-nullable value types, so it
            // passes for int? and reference types.
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null)
            {
                if (type.IsValueType && target == type)
                {
                    throw new InvalidCastException("null 不能转换为 " + type.Name);
                }
                return null;
            }
            if (target.IsInstanceOfType(value))
            {
                return value;
            }
            if (target.IsEnum)
            {
                // Strings parse case-insensitively by member name or number; numbers map through
                // Enum.ToObject even when undefined.
                return value is string ? Enum.Parse(target, (string)value, true) : Enum.ToObject(target, value);
            }
            if (target == typeof(Guid))
            {
                return Guid.Parse(value.ToString());
            }
            if (value is Enum && target != typeof(string))
            {
                // An enum bound for a non-string type is first turned into its underlying number.
                value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));
            }
            return Convert.ChangeType(value, target);
        }
    }
}
