/*
 * Backs the administrator, member, friendly-link and partner-link admin pages, plus a download of
 * today's sign-in user names. Each POST action turns a comma-separated id string into integers,
 * deletes or activates those records through an injected service, then fetches the requested page.
 * It renders a partial view for AJAX requests and the full view otherwise. GET actions show a
 * first page of ten with no name filter, and every action sets ViewBag Title and Tab before
 * rendering.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Web;
using System.Web.Mvc;

using MeltaRo.P2P.Site.IServices;
using MeltaRo.P2P.Site.Models;
using MeltaRo.P2P.Data.Model.Admins;
using MeltaRo.P2P.Data.Model.User;
using MeltaRo.P2P.Data.Model.UIs;
using System.Text;

namespace MeltaRo.P2P.Site.Background.Controllers
{
    public partial class HomeController : BaseController
    {
        #region 管理员
        /// <summary>
        /// 管理员
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult Admins(int type = 0, int pageSize = 10, string name = "", int id = 1, string ids = "")
        {
            //判断删除的是哪一类。删除。铲除
            ViewBag.Title = "管理员管理";

            ViewBag.Tab = "Admins";
            //删除功能
            if (!string.IsNullOrEmpty(ids))
            {
                // Tokens that are not integers, including empty ones from a trailing or doubled
                // comma, are skipped, so "3,,x,7" yields [3, 7].
                var arrId = ids.Split(',');
                var list = new List<int>();
                foreach (var item in arrId)
                {
                    int _id;
                    if (int.TryParse(item, out _id))
                        list.Add(_id);
                }
                // Any type other than 0 activates the records, always passing true; no branch
                // deactivates them.
                if (type == 0)//删除
                {

                    // Two or more ids use the list overload and exactly one uses the single-id
                    // overload; an empty list after parsing makes no service call, and the page is
                    // still listed.
                    if (list.Count() > 1) _IAccountAdminSiteService.DeleteAdmin(list);

                    else if (list.Count() == 1)
                        _IAccountAdminSiteService.DeleteAdmin(list[0]);
                }
                else//开启
                {
                    if (list.Count() > 1) _IAccountAdminSiteService.AdminActivate(list, true);

                    else if (list.Count() == 1)
                        _IAccountAdminSiteService.AdminActivate(list[0], true);
                }
            }
            //管理员列表
            var data = _IAccountAdminSiteService.GetAdmins(id, pageSize, name).AppendData as List<Admin>;
            // The list comes from AppendData through an "as" cast, so if the service returns a
            // different type the view receives null rather than an exception being raised.
            if (Request.IsAjaxRequest()) return PartialView("_Admins", data);
            return View(data);
        }

        [Authorize]
        public ActionResult GetUserSignIn()
        {
            // The count from the query is not used. Sign-ins whose SignTime has a DiffDays of 0
            // from now, meaning the same calendar day, are fetched as page 1 with a page size of
            // 100000000, so they all arrive in one page.
            int tmpcount = 0;
            //获取今日签到用户列表
            var data = _IAccountUserSiteService.GetPointDate(n => EntityFunctions.DiffDays(n.SignTime, DateTime.Now) == 0, 1, 100000000, out tmpcount).AppendData as IList<UserPoint>;
            // The builder collects one user name per line with CRLF endings; a sign-in whose id
            // resolves to a null or whitespace name is left out, so the file can be empty.
            StringBuilder log_Listane = new StringBuilder();
            if (data != null)
            {
                foreach (UserPoint p in data)
                {
                    var u = _IAccountUserSiteService.GetUserNameById(p.UId);
                    if (!string.IsNullOrWhiteSpace(u))
                    {
                        log_Listane.Append(u + "\r\n");
                    }
                }
            }

            // The text is encoded as UTF-8 so the Chinese in names survives. The download name
            // carries today's date, for example 20240102 followed by the Chinese suffix.
            var buf = System.Text.Encoding.UTF8.GetBytes(log_Listane.ToString());
            var actionResult = File(buf, "application/txt", DateTime.Now.ToString("yyyyMMdd") + "签到用户.txt");
            return actionResult;
        }
        #endregion

        #region 用户
        /// <summary>
        /// 会员
        /// </summary>
        /// <returns></returns>
        [Authorize]
        public ActionResult Users(int id = 1)
        {
            ViewBag.Title = "用户列表";

            ViewBag.Tab = "Users";
            // The page size is fixed at 10 and the name filter is empty here; the POST overload
            // takes both from the request.
            var data = _IAccountUserSiteService.GetAllUserList(id, 10, "").AppendData as List<Users>;
            if (Request.IsAjaxRequest()) return PartialView("_Users", data);
            return View(data);
        }
        /// <summary>
        /// 会员
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult Users(int pageSize = 10, int type = 0, string name = "", int id = 1, string ids = "", int pageIndex = 1)
        {
            //删除功能
            ViewBag.Title = "用户列表";

            ViewBag.Tab = "Users";
            // The larger of id and pageIndex becomes the page number: id=1 and pageIndex=3 gives
            // page 3, while id=5 and pageIndex=2 keeps page 5.
            if (pageIndex > id)
            {
                id = pageIndex;
            }
            if (!string.IsNullOrEmpty(ids))
            {
                var arrId = ids.Split(',');
                var list = new List<int>();
                foreach (var item in arrId)
                {
                    int _id;
                    if (int.TryParse(item, out _id))
                        list.Add(_id);
                }
                if (type == 0)//删除
                {

                    // This uses the same pattern as the administrator handler: a list call for
                    // several ids, a single call for one, and nothing for none.
                    if (list.Count() > 1) _IAccountUserSiteService.DeleteUser(list);

                    else if (list.Count() == 1)
                        _IAccountUserSiteService.DeleteUser(list[0]);
                }
                else//开启
                {
                    if (list.Count() > 1) _IAccountUserSiteService.UserActivate(list, true);

                    else if (list.Count() == 1)
                        _IAccountUserSiteService.UserActivate(list[0], true);
                }
            }
            // The list is fetched after the delete or activate step so the returned page already
            // reflects those changes.
            var data = _IAccountUserSiteService.GetAllUserList(id, pageSize, name).AppendData as List<Users>;
            //输出结果
            if (Request.IsAjaxRequest()) return PartialView("_Users", data);

            return View(data);
        }
        #endregion

        #region 底部相关链接配置
        /// <summary>
        /// 会友情链接
        /// </summary>
        /// <returns></returns>
        [Authorize]
        public ActionResult FriendlyLink(int id = 1)
        {
            ViewBag.Title = "友情链接";

            ViewBag.Tab = "FriendlyLink";
            var data = _IUISiteService.GetLinks(id, 10, "").AppendData as List<Links>;
            if (Request.IsAjaxRequest()) return PartialView("_FriendlyLink", data);
            return View(data);
        }
        /// <summary>
        /// 友情链接
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult FriendlyLink(int type = 0, int pageSize = 10, string name = "", int id = 1, string ids = "", int pageIndex = 1)
        {
            ViewBag.Title = "友情链接";

            ViewBag.Tab = "FriendlyLink";
            // As in Users, the page number becomes the larger of id and pageIndex.
            if (id < pageIndex)
            {
                id = pageIndex;
            }
            if (!string.IsNullOrEmpty(ids))
            {
                var arrId = ids.Split(',');
                var list = new List<int>();
                foreach (var item in arrId)
                {
                    int _id;
                    if (int.TryParse(item, out _id))
                        list.Add(_id);
                }
                // Type 0 deletes the links; any other value activates them.
                if (type == 0)//删除
                {

                    if (list.Count() > 1) _IUISiteService.DeleteLink(list);

                    else if (list.Count() == 1)
                        _IUISiteService.DeleteLink(list[0]);
                }
                else//开启
                {
                    // Links are activated with true; the same service calls serve partner links
                    // below.
                    if (list.Count() > 1) _IUISiteService.LinkActivate(list, true);

                    else if (list.Count() == 1)
                        _IUISiteService.LinkActivate(list[0], true);
                }
            }
            // Name filters the links, and the paging values come from the adjusted id and
            // pageSize.
            var data = _IUISiteService.GetLinks(id, pageSize, name).AppendData as List<Links>;

            //输出结果
            return (Request.IsAjaxRequest()) ? PartialView("_FriendlyLink", data) : (ActionResult)View(data);
        }
        #endregion
        #region 合作伙伴
        /// <summary>
        /// 合作伙伴
        /// </summary>
        /// <returns></returns>
        [Authorize]
        public ActionResult HezuoLink(int id = 1)
        {
            ViewBag.Title = "合作伙伴";

            ViewBag.Tab = "HezuoLink";
            // Partner links come from GetHeZuoLinkList instead of GetLinks, but they are rendered
            // with their own _HezuoLink partial.
            var data = _IUISiteService.GetHeZuoLinkList(id, 10, "").AppendData as List<Links>;
            return (Request.IsAjaxRequest()) ? PartialView("_HezuoLink", data) : (ActionResult)View(data);
        }
        /// <summary>
        /// 合作伙伴
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult HezuoLink(int type = 0, int pageSize = 10, string name = "", int id = 1, string ids = "", int pageIndex = 1)
        {
            ViewBag.Title = "合作伙伴";

            ViewBag.Tab = "HezuoLink";
            // The page number becomes the larger of id and pageIndex, for example id=2 and
            // pageIndex=4 gives 4.
            if (id < pageIndex)
            {
                id = pageIndex;
            }
            // Parsing is identical to the other handlers: non-numeric tokens are dropped before
            // dispatch.
            if (!string.IsNullOrEmpty(ids))
            {
                var arrId = ids.Split(',');
                var list = new List<int>();
                foreach (var item in arrId)
                {
                    int _id;
                    if (int.TryParse(item, out _id))
                        list.Add(_id);
                }
                if (type == 0)//删除
                {

                    // Partner links are deleted through the same DeleteLink calls as friendly
                    // links, so the ids refer to the same link records.
                    if (list.Count() > 1) _IUISiteService.DeleteLink(list);

                    else if (list.Count() == 1)
                        _IUISiteService.DeleteLink(list[0]);
                }
                else//开启
                {
                    if (list.Count() > 1) _IUISiteService.LinkActivate(list, true);

                    else if (list.Count() == 1)
                        _IUISiteService.LinkActivate(list[0], true);
                }
            }
            // The partner list is reloaded after any change so the page shows the updated state.
            var data = _IUISiteService.GetHeZuoLinkList(id, pageSize, name).AppendData as List<Links>;

            //输出结果
            return (Request.IsAjaxRequest()) ? PartialView("_HezuoLink", data) : (ActionResult)View(data);
        }
        #endregion
    }
}
