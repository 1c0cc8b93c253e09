using System.Web.Mvc;

namespace WellaRen.Common.Background.Controllers
{
    /// <summary>
    /// 前台控制器基类
    /// </summary>
    public abstract class BaseController : Controller
    {
    }
}
