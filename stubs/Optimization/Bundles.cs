// Stands in for System.Web.Optimization's bundles (Bundle, ScriptBundle, StyleBundle, BundleCollection,
// BundleTable): a bundle is a virtual path naming a list of files; "{version}" and "*" in an included path
// match the files present in its folder. No minifying or joining: each file is served as it is.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Hosting;

namespace System.Web.Optimization
{
    /// <summary>
    /// 资源包：一个虚拟路径与它包含的文件
    /// </summary>
    public class Bundle
    {
        private readonly List<string> _includes = new List<string>();

        public Bundle(string virtualPath)
        {
            Path = virtualPath;
        }

        /// <summary>
        /// 资源包的虚拟路径（~/bundles/jquery）
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// 加入文件的虚拟路径，可含 {version} 与 *
        /// </summary>
        public virtual Bundle Include(params string[] virtualPaths)
        {
            _includes.AddRange(virtualPaths);
            return this;
        }

        /// <summary>
        /// 包含的文件（虚拟路径），按加入的顺序；不存在的文件不列出
        /// </summary>
        public IEnumerable<string> EnumerateFiles()
        {
            foreach (var include in _includes)
            {
                var slash = include.LastIndexOf('/');
                var folder = include.Substring(0, slash + 1);
                var name = include.Substring(slash + 1);
                var physicalFolder = HostingEnvironment.MapPath(folder);
                if (physicalFolder == null || !Directory.Exists(physicalFolder))
                {
                    continue;
                }
                if (name.IndexOf('*') < 0 && name.IndexOf("{version}", StringComparison.Ordinal) < 0)
                {
                    if (File.Exists(System.IO.Path.Combine(physicalFolder, name)))
                    {
                        yield return include;
                    }
                    continue;
                }
                var pattern = new Regex("^" + Regex.Escape(name)
                    .Replace(@"\{version}", @"\d+(\.\d+)*(-[a-z][0-9a-z-]*)?")
                    .Replace(@"\*", ".*") + "$", RegexOptions.IgnoreCase);
                var matches = Directory.GetFiles(physicalFolder)
                    .Select(f => System.IO.Path.GetFileName(f))
                    .Where(f => pattern.IsMatch(f) && !IsIgnored(f))
                    .OrderBy(f => f, StringComparer.OrdinalIgnoreCase);
                foreach (var match in matches)
                {
                    yield return folder + match;
                }
            }
        }

        /// <summary>
        /// 通配时略去压缩版与编辑器提示文件，如同未开启优化时
        /// </summary>
        private static bool IsIgnored(string fileName)
        {
            return fileName.IndexOf(".min.", StringComparison.OrdinalIgnoreCase) >= 0
                || fileName.IndexOf("-vsdoc", StringComparison.OrdinalIgnoreCase) >= 0
                || fileName.IndexOf(".intellisense.", StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }

    /// <summary>
    /// 脚本资源包
    /// </summary>
    public class ScriptBundle : Bundle
    {
        public ScriptBundle(string virtualPath)
            : base(virtualPath)
        {
        }
    }

    /// <summary>
    /// 样式资源包
    /// </summary>
    public class StyleBundle : Bundle
    {
        public StyleBundle(string virtualPath)
            : base(virtualPath)
        {
        }
    }

    /// <summary>
    /// 资源包集合
    /// </summary>
    public class BundleCollection : IEnumerable<Bundle>
    {
        private readonly List<Bundle> _bundles = new List<Bundle>();

        public void Add(Bundle bundle)
        {
            _bundles.RemoveAll(b => string.Equals(b.Path, bundle.Path, StringComparison.OrdinalIgnoreCase));
            _bundles.Add(bundle);
        }

        /// <summary>
        /// 该虚拟路径的资源包，没有时为 null
        /// </summary>
        public Bundle GetBundleFor(string virtualPath)
        {
            return _bundles.FirstOrDefault(b => string.Equals(b.Path, virtualPath, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerator<Bundle> GetEnumerator()
        {
            return _bundles.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// 站点的资源包表
    /// </summary>
    public static class BundleTable
    {
        private static readonly BundleCollection _bundles = new BundleCollection();

        public static BundleCollection Bundles
        {
            get { return _bundles; }
        }
    }
}
