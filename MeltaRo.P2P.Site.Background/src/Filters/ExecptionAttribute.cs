using System.Configuration;
using System.Web.Mvc;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;

namespace MeltaRo.P2P.Site.Background.Filters
{
    /// <summary>
    /// 全局异常过滤：记录未处理的异常，并显示错误页（Home/ApplicationError，调试时带异常信息）
    /// </summary>
    public class ExecptionAttribute : FilterAttribute, IExceptionFilter
    {
        public void OnException(ExceptionContext filterContext)
        {
            // This logs before the ExceptionHandled check, so exceptions another filter already
            // handled are still recorded.
            Logger.Debug("MeltaRo.P2P.Site.Background 未处理的异常 " + filterContext.HttpContext.Request.RawUrl + " " + filterContext.Exception);
            if (filterContext.ExceptionHandled)
            {
                return;
            }
            bool isDebug = ConfigurationManager.AppSettings["IsDebug"].ToBoolean(false);
            var result = new ViewResult { ViewName = "~/Views/Home/ApplicationError.cshtml" };
            result.ViewBag.IsDebug = isDebug ? 1 : 0;
            if (isDebug)
            {
                result.ViewData.Model = filterContext.Exception;
            }
            // Marking the exception handled stops MVC from rethrowing it. Clear drops any partial
            // output written before the error.
            filterContext.Result = result;
            filterContext.ExceptionHandled = true;
            filterContext.HttpContext.Response.Clear();
            filterContext.HttpContext.Response.StatusCode = 500;
            // This keeps IIS from putting its own error page in place of this 500 response.
            filterContext.HttpContext.Response.TrySkipIisCustomErrors = true;
        }
    }
}
