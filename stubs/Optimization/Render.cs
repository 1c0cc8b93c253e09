// Stands in for System.Web.Optimization's Scripts.Render and Styles.Render: one <script> or <link> tag for
// each file of each named bundle (or for the path itself when it names no bundle).
using System.Text;

namespace System.Web.Optimization
{
    /// <summary>
    /// 输出脚本标签
    /// </summary>
    public static class Scripts
    {
        public static IHtmlString Render(params string[] paths)
        {
            return Tags.Render("<script src=\"{0}\"></script>", paths);
        }
    }

    /// <summary>
    /// 输出样式标签
    /// </summary>
    public static class Styles
    {
        public static IHtmlString Render(params string[] paths)
        {
            return Tags.Render("<link href=\"{0}\" rel=\"stylesheet\"/>", paths);
        }
    }

    internal static class Tags
    {
        internal static IHtmlString Render(string format, string[] paths)
        {
            var html = new StringBuilder();
            foreach (var path in paths)
            {
                var bundle = BundleTable.Bundles.GetBundleFor(path);
                var files = bundle != null ? bundle.EnumerateFiles() : new[] { path };
                foreach (var file in files)
                {
                    var url = file.StartsWith("~", StringComparison.Ordinal) ? VirtualPathUtility.ToAbsolute(file) : file;
                    html.AppendFormat(format, HttpUtility.HtmlAttributeEncode(url)).AppendLine();
                }
            }
            return new HtmlString(html.ToString());
        }
    }
}
