using System.Web;

namespace WellaRen.Common.Test
{
    /// <summary>
    /// 客户端 IP 帮助类
    /// </summary>
    public static class IPHelp
    {
        /// <summary>
        /// 当前请求的客户端 IP；不在请求中时为空字符串
        /// </summary>
        public static string ClientIP
        {
            get
            {
                HttpContext context = HttpContext.Current;
                if (context == null)
                {
                    return string.Empty;
                }
                return context.Request.UserHostAddress ?? string.Empty;
            }
        }
    }
}
