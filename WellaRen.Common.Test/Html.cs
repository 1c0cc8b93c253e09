/*
 * Turns HTML into trimmed plain text by removing tags, then decoding entities.
 */
using System.Text.RegularExpressions;
using System.Web;

namespace WellaRen.Common.Test
{
    /// <summary>
    /// HTML 文本处理
    /// </summary>
    public static class Html
    {
        /// <summary>
        /// 去掉 HTML 标签并还原实体（消息模板由编辑器保存为 HTML，短信和邮件只发文字）
        /// </summary>
        public static string ParseTags(string html)
        {
            if (string.IsNullOrEmpty(html))
            {
                return html;
            }
            // Decoding after the regex keeps an encoded &lt;b&gt; as visible text rather than
            // removing it.
            return HttpUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", string.Empty)).Trim();
        }
    }
}
