/*
 * Sets up URL routing: bypasses .axd handlers, the Upload and Upload/Zoom paths and any
 * favicon.ico request, then maps controller/action/id with the account login page as the default.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace MeltaRo.P2P.Site.Background
{
    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            routes.IgnoreRoute("Upload/Zoom");
            routes.IgnoreRoute("Upload");
            routes.IgnoreRoute("{*favicon}", new { favicon = @"(.*/)?favicon.ico(/.*)?" });


            // With these defaults an empty path such as "/" resolves to AccountController.Login.
            routes.MapRoute(
                name: "Default",
                url: "{controller}/{action}/{id}",
                defaults: new { controller = "Account", action = "Login", id = UrlParameter.Optional }
            );
        }
    }
}
