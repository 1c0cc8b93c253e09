using System.Web.Mvc;
using System.Web.Routing;

namespace WellaRen.Common.Background
{
    /// <summary>
    /// 前台路由
    /// </summary>
    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            routes.IgnoreRoute("favicon.ico");

            // 支付宝异步通知与同步返回地址（.html 形式，见 PaymentController.SubmitAlipay）
            routes.MapRoute("AlipayNotify", "Payment/AlipayNotify.html", new { controller = "Payment", action = "AlipayNotify" });
            routes.MapRoute("AlipayReturn", "Payment/AlipayReturn.html", new { controller = "Payment", action = "AlipayReturn" });

            // 文章与合作伙伴：{guid} 为文章 Guid（可带 .html）、分类 id 或合作伙伴 id
            routes.MapRoute("InformationShow", "Information/Show/{guid}", new { controller = "Information", action = "Show", guid = UrlParameter.Optional });
            routes.MapRoute("InformationContents", "Information/Contents/{guid}", new { controller = "Information", action = "Contents" });

            routes.MapRoute("Default", "{controller}/{action}/{id}", new { controller = "Default", action = "Index", id = UrlParameter.Optional });
        }
    }
}
