using System;

namespace WellaRen.Common.Test
{
    /// <summary>
    /// 类型转换
    /// </summary>
    public static class Conv
    {
        /// <summary>
        /// 转为 Guid，不能转换时为 Guid.Empty
        /// </summary>
        public static Guid ToGuid(object value)
        {
            Guid result;
            return value != null && Guid.TryParse(value.ToString().Trim(), out result) ? result : Guid.Empty;
        }
    }
}
