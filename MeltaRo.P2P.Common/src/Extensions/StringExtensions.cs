namespace MeltaRo.P2P.Common.Extensions
{
    /// <summary>
    /// 字符串扩展方法
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// MD5 加密，length 为 16 或 32
        /// </summary>
        public static string StringToMD5(this string value, int length)
        {
            return EncryptionHelper.StringToMD5(value, length);
        }
    }
}
