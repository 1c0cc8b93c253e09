using System.Text.RegularExpressions;

namespace WellaRen.Common.Test
{
    /// <summary>
    /// 输入格式验证
    /// </summary>
    public static class Validator
    {
        /// <summary>
        /// 是否为电子邮箱地址
        /// </summary>
        public static bool IsEmail(string value)
        {
            return !string.IsNullOrEmpty(value) && Regex.IsMatch(value, @"^[\w.+-]+@[\w-]+(\.[\w-]+)+$");
        }

        /// <summary>
        /// 是否为手机号码（1 开头的 11 位数字）
        /// </summary>
        public static bool IsMobileNum(string value)
        {
            return !string.IsNullOrEmpty(value) && Regex.IsMatch(value, @"^1[3-9]\d{9}$");
        }

        /// <summary>
        /// 是否全为数字
        /// </summary>
        public static bool IsNumber(string value)
        {
            return !string.IsNullOrEmpty(value) && Regex.IsMatch(value, @"^\d+$");
        }
    }
}
