using System;
using System.Web.Mvc;
using WellaRen.Common.Test;

namespace WellaRen.Common.Background.Controllers
{
    /// <summary>
    /// 前台异常过滤器：记录未处理的异常，Ajax 请求返回 JSON 错误，其他请求显示 Shared/Error 页面
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public class CustomWEBExceptionAttribute : FilterAttribute, IExceptionFilter
    {
        public void OnException(ExceptionContext filterContext)
        {
            if (filterContext.ExceptionHandled || filterContext.IsChildAction)
            {
                return;
            }
            string controller = (string)filterContext.RouteData.Values["controller"];
            string action = (string)filterContext.RouteData.Values["action"];
            LogHelper.Error(controller + "/" + action, filterContext.Exception);
            if (filterContext.HttpContext.Request.IsAjaxRequest())
            {
                filterContext.Result = new ContentResult { Content = JsonHelper.ToJson(new { Status = -1, Msg = "*系统繁忙，稍后再尝试!" }) };
            }
            else
            {
                filterContext.Result = new ViewResult
                {
                    ViewName = "Error",
                    ViewData = new ViewDataDictionary<HandleErrorInfo>(new HandleErrorInfo(filterContext.Exception, controller, action)),
                    TempData = filterContext.Controller.TempData
                };
            }
            filterContext.ExceptionHandled = true;
            filterContext.HttpContext.Response.Clear();
            filterContext.HttpContext.Response.StatusCode = 500;
            filterContext.HttpContext.Response.TrySkipIisCustomErrors = true;
        }
    }
}
