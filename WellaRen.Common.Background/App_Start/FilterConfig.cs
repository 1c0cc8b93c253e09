using System.Web.Mvc;
using WellaRen.Common.Background.Controllers;

namespace WellaRen.Common.Background
{
    /// <summary>
    /// 全局过滤器：未处理的异常由 CustomWEBException 记录并显示错误页
    /// </summary>
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new CustomWEBExceptionAttribute());
        }
    }
}
