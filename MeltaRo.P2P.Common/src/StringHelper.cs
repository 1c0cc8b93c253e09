// String helpers the admin controllers call (random codes, JSON pieces).
using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

namespace MeltaRo.P2P.Common
{
    /// <summary>
    /// 字符串工具
    /// </summary>
    public static class StringHelper
    {
        private static readonly Random Random = new Random();

        /// <summary>
        /// 随机码：从 chars 中取 length 个字符（chars 为空时用数字）
        /// </summary>
        public static string GetRandomCode(string chars, int length)
        {
            if (string.IsNullOrEmpty(chars))
            {
                chars = "0123456789";
            }
            var code = new StringBuilder();
            lock (Random)
            {
                for (int i = 0; i < length; i++)
                {
                    code.Append(chars[Random.Next(chars.Length)]);
                }
            }
            return code.ToString();
        }

        /// <summary>
        /// 对象的 JSON；集合则为各项的 JSON 以逗号相连（不含方括号，由调用方放进数组）
        /// </summary>
        public static string BuildJsonString(object data)
        {
            var items = data as System.Collections.IEnumerable;
            if (items == null || data is string)
            {
                return JsonConvert.SerializeObject(data);
            }
            return string.Join(",", items.Cast<object>().Select(JsonConvert.SerializeObject));
        }
    }
}
