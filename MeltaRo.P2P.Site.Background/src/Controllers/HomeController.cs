/*
 * Declares part of a controller that only signed-in users can reach; the class is exported so MEF
 * can build it, and MEF fills in each imported service property.
 */
using System.Web.Mvc;
using MeltaRo.P2P.Site.IServices;
using MeltaRo.P2P.Site.Models;
using System.ComponentModel.Composition;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Site.Background.Controllers
{
    [Authorize]
    [Export]
    public partial class HomeController : BaseController
    {
        /// <summary>
        /// MEF sets these properties after the constructor runs, so they are null there; each
        /// import needs exactly one matching export or composition fails.
        /// </summary>
        [Import]
        protected IContentsSiteService _IContentsSiteService { get; set; }

        [Import]
        protected IZCSiteService _ZCSiteService { get; set; }

        [Import]
        protected IUISiteService _IUISiteService { get; set; }

        [Import]
        protected IBankSiteService _IBankSiteService { get; set; }

        [Import]
        protected ISettingSiteService _ISettingSiteService { get; set; }

        [Import]
        protected IBookProjectSiteService _IBookProjectSiteService { get; set; }

        [Import]
        protected IChangeAssetsLogSiteService _IChangeAssetsLogSiteService { get; set; }
        [Import]
        protected IMessageSiteService _IMessageSiteService { get; set; }
    }
}
