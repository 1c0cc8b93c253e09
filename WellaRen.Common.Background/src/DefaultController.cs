/*
 * Serves the public site's home page, project listing fragments, friend links, area search and
 * activity sign-up by reading from the application services given to the constructor and putting
 * the results into ViewData, ViewBag, a view model or a plain text or JSON body. Two caches are
 * shared between requests: the full address list sits in HttpContext.Cache under "AllAddressList"
 * for 30 minutes and is filled by whichever of Area or Search runs first, and friend links are
 * kept per user session. Activity sign-up is a pair of calls returning short status strings:
 * IsLogin checks login and whether the activity has ended, then InsertRegUser stores the
 * registration.
 */
using WellaRen.Common.Application.Activity;
using WellaRen.Common.Application.Activity.Dto;
using WellaRen.Common.Application.ActivityRegistration;
using WellaRen.Common.Application.ActivityRegistration.Dto;
using WellaRen.Common.Application.Address;
using WellaRen.Common.Application.Address.Dto;
using WellaRen.Common.Application.BookProject;
using WellaRen.Common.Application.Bonus;
using WellaRen.Common.Application.Bonus.Dto;
using WellaRen.Common.Application.Content;
using WellaRen.Common.Application.Content.Dto;
using WellaRen.Common.Application.ContentCategory;
using WellaRen.Common.Application.ContentCategory.Dto;
using WellaRen.Common.Application.FollowProject;
using WellaRen.Common.Application.FootPage;
using WellaRen.Common.Application.FootPage.Dto;
using WellaRen.Common.Application.HomeImage;
using WellaRen.Common.Application.Links;
using WellaRen.Common.Application.Links.Dto;
using WellaRen.Common.Application.OpenShopPlan;
using WellaRen.Common.Application.SetIndexBaseNumber;
using WellaRen.Common.Application.SetIndexBaseNumber.Dto;
using WellaRen.Common.Application.SetWebInfo;
using WellaRen.Common.Application.SetWebInfo.Dto;
using WellaRen.Common.Application.Users;
using WellaRen.Common.Application.Users.Dto;
using WellaRen.Common.Application.ZCProjects;
using WellaRen.Common.Application.ZCProjects.Dto;
using WellaRen.Common.Test;
using WellaRen.Common.Test.FrameEnum;
using MoreLinq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace WellaRen.Common.Background.Controllers
{
    [CustomWEBException]
    public class DefaultController : BaseController
    {
        /// <summary>
        /// Each service reference is assigned once in the constructor and only read afterwards by
        /// the actions.
        /// </summary>
        private IHomeImageService _homeImage;
        private IZCProjectsService _zcProjects;
        private ILinksService _links;
        private IAddressService _address;
        private IContentService _content;
        private IContentCategoryService _contentCategory;
        private IOpenShopPlanService _openShopPlan;
        private ISetIndexBaseNumberService _setIndexBase;
        private IFootPageService _footPage;
        private IUsersService _users;
        private IBookProjectService _bookProject;
        private IActivityRegistrationService _activityRegistration;
        private IActivityService _activity;
        private IBonusService _bonus;
        private ISetWebInfoService _setWebInfo;

        private IFollowProjectService _followProject;
        /// <summary>
        /// The parameter order differs from the field order, so every assignment below pairs values
        /// by name, not by position.
        /// </summary>
        public DefaultController(ISetWebInfoService setWebInfo, IContentCategoryService contentCategory, IBookProjectService bookProject, IUsersService users, IFootPageService footPage, ISetIndexBaseNumberService setIndexBase, IOpenShopPlanService openShopPlan, IContentService content, IAddressService address, IHomeImageService homeImage, IZCProjectsService zcProjects, ILinksService links, IActivityRegistrationService activityRegistration, IActivityService activity, IBonusService bonus, IFollowProjectService followProject)
        {
            this._setWebInfo = setWebInfo;
            this._contentCategory = contentCategory;
            this._bookProject = bookProject;
            this._users = users;
            this._footPage = footPage;
            this._setIndexBase = setIndexBase;
            this._content = content;
            this._address = address;
            this._homeImage = homeImage;
            this._zcProjects = zcProjects;
            this._links = links;
            this._openShopPlan = openShopPlan;
            this._activityRegistration = activityRegistration;
            this._activity = activity;
            this._bonus = bonus;
            _followProject = followProject;
        }
        /// <summary>
        /// Every counter shown on the home page is a live count from a service plus a stored base
        /// number from GetBaseNumber.
        /// </summary>
        public ActionResult Index()
        {
            OutputSetIndexBaseNumber baseMap = this._setIndexBase.GetBaseNumber();
            // The live user count and the base people count are joined as text around a fixed
            // label, not added.
            LogHelper.Info(this._users.SetIndexCount() + "首页" + baseMap.AllPeopleCount);
            // For example, 120 live users with a base AllPeopleCount of 1000 give AllPeopleCount
            // 1100; the other three totals are built the same way from their own services.
            var baseNumber = new OutputSetIndexBaseNumber()
            {
                AllProjectCount = this._zcProjects.SetIndexCount() + baseMap.AllProjectCount,
                AllPeopleCount = this._users.SetIndexCount() + baseMap.AllPeopleCount,
                AllPreProjectMoney = this._bookProject.SetIndexCount() + baseMap.AllPreProjectMoney,
                AllSuccessProjectMoney = this._zcProjects.SetIndexCountSuccess() + baseMap.AllSuccessProjectMoney
            };
            ViewBag.BaseNumber = baseNumber;

            ViewData["HomeImage"] = this._homeImage.GetHomeImagesListByCache();
            ViewData["HotProjects"] = this._zcProjects.GetHotProjects().ToList();
            // HotCount comes from a second GetHotProjects call rather than from the list stored
            // under "HotProjects".
            ViewBag.HotCount = this._zcProjects.GetHotProjects().ToList().Count;
            // The view reads these three counts by key; each comes from the named service method
            // with the status value passed to it.
            ViewData["ProjectSuccessCount"] = this._zcProjects.GetSuccessProjectCount(EnumProjectStatus.开始众包);
            ViewData["ProjectDividendCount"] = this._zcProjects.GetProductProjects(EnumProjectStatus.项目预热).ToList().Count;
            ViewData["ProjectPreHeatCount"] = this._zcProjects.GetPreHeatProjects(EnumProjectStatus.预约开店).ToList().Count;

            List<OutputLinks> links = this._links.GetPartners().ToList();
            // Links are split on IsFirst: at most 15 links without the flag go to "Partners".
            ViewData["Partners"] = links.Where(m => !m.IsFirst).Take(15).ToList();
            //面页推广
            List<OutputLinks> firstLinks = links.Where(m => m.IsFirst).ToList();
            // "IsFirst" and "IsFirstUrl" are set only when at least one flagged link exists, and
            // both come from the first such link; otherwise the view gets neither key.
            if (firstLinks.Count > 0)
            {
                ViewData["IsFirst"] = links.Where(m => m.IsFirst).FirstOrDefault().Img;
                ViewData["IsFirstUrl"] = links.Where(m => m.IsFirst).FirstOrDefault().Url;

            }
            OutputSetWebInfo webInfo = _setWebInfo.GetSetWebInfo();
            // With no stored site info, KeyWords and Description stay unset.
            if (webInfo != null)
            {
                ViewBag.KeyWords = webInfo.WebKeywords;
                ViewBag.Description = webInfo.WebDescription;
            }

            #region 行业资讯
            int index;
            // The list holds the ids GetContentCategories returns for 26, plus 26 itself, and the
            // newest six contents are page 1 of size 6 across all of them; the total match count
            // goes to index.
            List<int> categoryId = this._contentCategory.GetContentCategories(26).Select(n => n.Id).ToList();
            categoryId.Add(26);
            List<OutputContent> contents = this._content.GetContentsByCategory(categoryId, pageIndex: 1, pageSize: 6, count: out index);
            ViewData["IndustryInformation"] = contents;
            Dictionary<int, string> categories = new Dictionary<int, string>();
            // DistinctBy keeps one content per category id, so Dictionary.Add never meets a
            // duplicate key; the map gives the view each shown category's title.
            foreach (int id in contents.DistinctBy(n => n.ContentCategoryId).Select(n => n.ContentCategoryId))
            {
                OutputContentCategory oo = this._contentCategory.GetCategory(id);
                categories.Add(oo.Id, oo.Title);
            }
            ViewData["IndustryInformationCategory"] = categories;
            #endregion

            return View();
        }
        /// <summary>
        /// financeType is parsed with TryParse, so a missing or non-numeric value becomes 0 and
        /// falls to the default sort by ProjectOnlineTime; 2 sorts by ProjectMoney, 3 by
        /// ProjectBoosters, 4 by ProjectMoney divided by ProjectPreSetMoney, all descending, and
        /// only the top four are kept.
        /// </summary>
        public ActionResult FinancingProject()
        {
            string operation = Request["financeType"];
            int sortId;
            int.TryParse(operation, out sortId);
            switch (sortId)
            {
                case 2: ViewData["ProductDividends"] = this._zcProjects.GetProductProjects(EnumProjectStatus.项目预热).OrderByDescending(m => m.ProjectMoney).Take(4).ToList(); break;
                case 3: ViewData["ProductDividends"] = this._zcProjects.GetProductProjects(EnumProjectStatus.项目预热).OrderByDescending(m => m.ProjectBoosters).Take(4).ToList(); break;
                case 4: ViewData["ProductDividends"] = this._zcProjects.GetProductProjects(EnumProjectStatus.项目预热).OrderByDescending(m => m.ProjectMoney / m.ProjectPreSetMoney).Take(4).ToList(); break;
                default: ViewData["ProductDividends"] = this._zcProjects.GetProductProjects(EnumProjectStatus.项目预热).OrderByDescending(m => m.ProjectOnlineTime).Take(4).ToList(); break;
            }
            return View("FinancingProject");
        }
        /// <summary>
        /// Same scheme as FinancingProject with preheatType, except that 2 sorts by
        /// ProjectPreSetMoney and up to eight projects are kept.
        /// </summary>
        public ActionResult PreHeatProject()
        {
            string operation = Request["preheatType"];
            int sortId;
            int.TryParse(operation, out sortId);
            switch (sortId)
            {
                case 2: ViewData["PreHeatProjects"] = this._zcProjects.GetPreHeatProjects(EnumProjectStatus.预约开店).OrderByDescending(m => m.ProjectPreSetMoney).Take(8).ToList(); break;
                case 3: ViewData["PreHeatProjects"] = this._zcProjects.GetPreHeatProjects(EnumProjectStatus.预约开店).OrderByDescending(m => m.ProjectBoosters).Take(8).ToList(); break;
                case 4: ViewData["PreHeatProjects"] = this._zcProjects.GetPreHeatProjects(EnumProjectStatus.预约开店).OrderByDescending(m => m.ProjectMoney / m.ProjectPreSetMoney).Take(8).ToList(); break;
                default: ViewData["PreHeatProjects"] = this._zcProjects.GetPreHeatProjects(EnumProjectStatus.预约开店).OrderByDescending(m => m.ProjectOnlineTime).Take(8).ToList(); break;
            }
            return View("PreHeatProject");
        }
        /// <summary>
        /// successType 2, 3 or 4 picks a single status; anything else, including a missing value,
        /// asks for all four statuses at once. The first four projects are taken in the order the
        /// service returns them, with no sorting here.
        /// </summary>
        public ActionResult SuccessProject()
        {
            string operation = Request["successType"];
            int sortId;
            int.TryParse(operation, out sortId);
            List<OutputZCProjectsAndOpenShopPlan> list = new List<OutputZCProjectsAndOpenShopPlan>();
            List<OutputBonus> modelList = new List<OutputBonus>();
            switch (sortId)
            {
                case 2:
                    list = this._zcProjects.GetSuccessProjects(EnumProjectStatus.众包成功).Take(4).ToList();
                    break;
                case 3:
                    list = this._zcProjects.GetSuccessProjects(EnumProjectStatus.已下线).Take(4).ToList();
                    break;
                case 4:
                    list = this._zcProjects.GetSuccessProjects(EnumProjectStatus.筹建中).Take(4).ToList();
                    break;
                default:
                    var statusList = new List<int>() { (int)EnumProjectStatus.开始众包, (int)EnumProjectStatus.众包成功, (int)EnumProjectStatus.已下线, (int)EnumProjectStatus.筹建中 };
                    list = this._zcProjects.GetProjectsStatusList(statusList).Take(4).ToList();
                    break;
            }
            // Only projects that have an open shop plan are looked at; for each, the bonus with
            // the earliest BonusStartTime is added, so modelList follows the order of list.
            foreach (OutputZCProjectsAndOpenShopPlan model in list)
            {
                if (this._openShopPlan.GetOpenShopPlanByProjectId(model.id) != null)
                {
                    var endModel = this._bonus.GetBonusByPid(model.id).OrderBy(m => m.BonusStartTime).FirstOrDefault();
                    if (endModel != null)
                    {
                        modelList.Add(endModel);
                        // Each assignment stores the same list object, so the view ends up with
                        // every added bonus; if none was added the key is never set.
                        ViewData["FirstBonusTime"] = modelList;
                    }
                }
            }
            ViewData["ProductSuccess"] = list;
            return View("SuccessProject");
        }
        /// <summary>
        /// Friend links are fetched once per session, at most 20, and later requests in that
        /// session reuse the stored list, so edits appear only in new sessions.
        /// </summary>
        public ActionResult FirendLinks()
        {
            if (Session["Link"] == null)
            {
                Session["Link"] = this._links.GetFriendLinks().Take(20).ToList();
            }
            List<OutputLinks> model = Session["Link"] as List<OutputLinks>;
            return PartialView(model);
        }
        public ActionResult Area()
        {
            // The cached list is passed to the view as is; a miss loads all addresses and caches
            // them with a 30 minute absolute expiry and no sliding expiry, shared with Search.
            if (HttpContext.Cache["AllAddressList"] != null)
            {
                return View(HttpContext.Cache["AllAddressList"]);
            }
            List<OutputAddress> model = this._address.GetAllAddressList();
            HttpContext.Cache.Insert("AllAddressList", model, null, DateTime.Now.AddMinutes(30), TimeSpan.Zero);
            return View(model);
        }
        /// <summary>
        /// Matching uses string.Contains, an ordinal, case-sensitive substring test on Name; an
        /// empty key matches every address and a null key makes Contains throw
        /// ArgumentNullException.
        /// </summary>
        public ActionResult Search(string key)
        {
            List<OutputAddress> list = null;
            if (HttpContext.Cache["AllAddressList"] != null)
            {
                list = HttpContext.Cache["AllAddressList"] as List<OutputAddress>;
            }
            else
            {
                var AllAddressList = this._address.GetAllAddressList();
                HttpContext.Cache.Insert("AllAddressList", AllAddressList, null, DateTime.Now.AddMinutes(30), TimeSpan.Zero);
                list = AllAddressList;
            }
            var result = list.Where(n => n.Name.Contains(key));
            // result is deferred, so Count() runs the filter once and ToJson runs it again; with
            // no match the body is "{}", an empty object rather than an empty array.
            if (result.Count() > 0)
            {
                return Content(JsonHelper.ToJson(result));
            }
            else
            {
                return Content("{}");
            }
        }
        public ActionResult IsInBuilding()
        {
            return View();
        }
        /// <summary>
        /// Footer entries are sorted by ColSort ascending; Json is called without
        /// JsonRequestBehavior.AllowGet, so MVC serves it to POST requests only.
        /// </summary>
        public ActionResult GetFootPage()
        {
            var list = this._footPage.GetAllFootPage().OrderBy(m => m.ColSort);
            return Json(list);
        }
        /// <summary>
        /// The activity id is echoed into ViewData along with the activity's background and name.
        /// </summary>
        public ActionResult ActivityDetail(int id)
        {
            ViewData["id"] = id;
            OutputActivity model = this._activity.GetActivityById(id);
            ViewData["backgroundImage"] = model.ActivityBackground;
            ViewData["activityName"] = model.ActivityName;
            return View();
        }
        /// <summary>
        /// Login is checked before the end test, so an anonymous caller gets "nologin" even for an
        /// ended activity; an unparsable id becomes 0 before IsEnd sees it; an empty body means
        /// both checks passed.
        /// </summary>
        public ActionResult IsLogin(string activityId)
        {
            int id; int.TryParse(activityId, out id);
            if (!User.Identity.IsAuthenticated)
            {
                return Content("nologin");
            }
            var isEnd = this._activity.IsEnd(id);
            if (isEnd)
            {
                return Content("isend");
            }
            return Content("");
        }
        /// <summary>
        /// A non-numeric activityId becomes 0 and passes the negative check. The submitted name and
        /// tel only gate the request; the stored registration holds the account's Name and the
        /// activity id.
        /// </summary>
        public ActionResult InsertRegUser(string activityId, string name, string tel)
        {
            int activityIdInt;
            int.TryParse(activityId, out activityIdInt);
            if (activityIdInt < 0)
                return Content("error");
            if (name == "")
                return Content("noname");
            if (tel == "")
                return Content("notel");
            // The logged-in identity name must start with the numeric user id before the first
            // '|'; otherwise Convert.ToInt32 throws.
            int userId = Convert.ToInt32(User.Identity.Name.Split('|')[0]);
            OutputUser user = this._users.GetUserById(userId);
            // A user who is already registered for this activity gets "isExist" and nothing is
            // inserted.
            bool isHave = this._activityRegistration.IsUserReg(activityIdInt, user.Name);
            if (isHave)
                return Content("isExist");
            var reg = new InputActivityRegistration();
            reg.UserName = user.Name;
            reg.ActivityId = activityIdInt;
            this._activityRegistration.InsertActivityRegUser(reg);
            return Content("ok");
        }
        public ActionResult Activity()
        {
            int count = 0;
            // The service is called with 1 and 6; the count it writes out is not passed to the
            // view.
            ViewBag.activiting = this._activity.GetActivityByStartTime(1, 6, out count);
            return View();
        }
        public ActionResult EndActivity(int page = 1, int size = 6)
        {
            int count = 0;
            // Loads the same data as Activity for the shared view part; count is then overwritten
            // by the end-time query, so ViewBag.Count is that query's total, e.g. page=2 and
            // size=6 show items seven to twelve.
            ViewBag.activiting = this._activity.GetActivityByStartTime(1, 6, out count);
            var list = this._activity.GetActivityByEndTime(page, size, out count);
            ViewBag.Count = count;
            return View("EndActivityList", list);
        }
        public ActionResult GetSetWebInfo()
        {
            // Same POST-only Json rule as GetFootPage applies to this settings object.
            OutputSetWebInfo model = _setWebInfo.GetSetWebInfo();
            return Json(model);
        }
    }
}
