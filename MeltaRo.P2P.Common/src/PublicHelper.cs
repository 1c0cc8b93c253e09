/*
 * Argument guard run before a value is used: null, an empty string and Guid.Empty throw
 * ArgumentNullException, and the six numeric types listed below throw ArgumentOutOfRangeException
 * when out of range. Values of any other type return without a check.
 */
using System;

namespace MeltaRo.P2P.Common
{
    /// <summary>
    /// 公共辅助方法
    /// </summary>
    public static class PublicHelper
    {
        /// <summary>
        /// 检查参数：为空、空字符串或空 Guid 时引发 ArgumentNullException；
        /// 数值小于 0（canZero 为 false 时为小于等于 0）时引发 ArgumentOutOfRangeException
        /// </summary>
        public static void CheckArgument(object arg, string argName, bool canZero = false)
        {
            if (arg == null || (arg is string && ((string)arg).Length == 0) || (arg is Guid && (Guid)arg == Guid.Empty))
            {
                throw new ArgumentNullException(argName);
            }
            if (arg is int || arg is long || arg is short || arg is decimal || arg is double || arg is float)
            {
                decimal number = Convert.ToDecimal(arg);
                // Zero passes only with canZero. For example, CheckArgument(0, "id") throws,
                // CheckArgument(0, "id", true) returns, and -1 throws in both cases.
                if (number < 0 || (!canZero && number == 0))
                {
                    throw new ArgumentOutOfRangeException(argName);
                }
            }
        }
    }
}
