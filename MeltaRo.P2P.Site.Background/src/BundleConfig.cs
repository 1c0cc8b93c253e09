/*
 * Registers the site's script and style bundles with ASP.NET optimization, each under a virtual
 * path that views reference to get the combined files: jQuery, jQuery UI, the unobtrusive and
 * validate plugins, Modernizr, the site stylesheet and the jQuery UI base theme.
 */
using System.Linq;
using System.Web;
using System.Web.Optimization;

namespace MeltaRo.P2P.Site.Background
{
    public class BundleConfig
    {
        public static void RegisterBundles(BundleCollection bundles)
        {
            // The {version} token matches a versioned file name, so a newer jQuery file in Scripts
            // is picked up without changing this path.
            bundles.Add(new ScriptBundle("~/bundles/jquery").Include(
                        "~/Scripts/jquery-{version}.js"));

            bundles.Add(new ScriptBundle("~/bundles/jqueryui").Include(
                        "~/Scripts/jquery-ui-{version}.js"));

            // The trailing wildcards pull in every matching file, so several unobtrusive or
            // validate scripts can land in this one bundle.
            bundles.Add(new ScriptBundle("~/bundles/jqueryval").Include(
                        "~/Scripts/jquery.unobtrusive*",
                        "~/Scripts/jquery.validate*"));

            // Use the development version of Modernizr to develop with and learn from. Then, when you're
            // ready for production, use the build tool at http://modernizr.com to pick only the tests you need.
            bundles.Add(new ScriptBundle("~/bundles/modernizr").Include(
                        "~/Scripts/modernizr-*"));

            bundles.Add(new StyleBundle("~/Content/css").Include(
                        "~/Content/site.css"));

            // The base theme stylesheet is listed last, after every component stylesheet of the
            // jQuery UI theme.
            bundles.Add(new StyleBundle("~/Content/themes/base/css").Include(
                        "~/Content/themes/base/jquery.ui.core.css",
                        "~/Content/themes/base/jquery.ui.resizable.css",
                        "~/Content/themes/base/jquery.ui.selectable.css",
                        "~/Content/themes/base/jquery.ui.accordion.css",
                        "~/Content/themes/base/jquery.ui.autocomplete.css",
                        "~/Content/themes/base/jquery.ui.button.css",
                        "~/Content/themes/base/jquery.ui.dialog.css",
                        "~/Content/themes/base/jquery.ui.slider.css",
                        "~/Content/themes/base/jquery.ui.tabs.css",
                        "~/Content/themes/base/jquery.ui.datepicker.css",
                        "~/Content/themes/base/jquery.ui.progressbar.css",
                        "~/Content/themes/base/jquery.ui.theme.css"));
        }
    }
}
