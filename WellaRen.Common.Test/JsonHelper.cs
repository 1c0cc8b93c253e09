using Newtonsoft.Json;

namespace WellaRen.Common.Test
{
    /// <summary>
    /// JSON 序列化帮助类：站点把结果对象（多为匿名对象）写成 JSON 文本返回给页面脚本。
    /// </summary>
    public static class JsonHelper
    {
        /// <summary>
        /// 把对象序列化为 JSON 字符串（时间写成 yyyy-MM-dd HH:mm:ss）
        /// </summary>
        public static string ToJson(this object obj)
        {
            return JsonConvert.SerializeObject(obj, new JsonSerializerSettings { DateFormatString = "yyyy-MM-dd HH:mm:ss" });
        }
    }
}
