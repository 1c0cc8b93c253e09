using System.Web.Mvc;

namespace WellaRen.Common.Background.Controllers
{
    public partial class MemberController : Controller
    {
        /// <summary>
        /// 会员资料等多表写入时串行执行的锁
        /// </summary>
        private static readonly object SequenceLock = new object();
    }
}
