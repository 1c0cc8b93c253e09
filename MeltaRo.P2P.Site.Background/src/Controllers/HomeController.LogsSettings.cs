/*
 * Back-office admin actions for this controller: operation logs by category, admin permissions,
 * SEO links, address settings and the admin list. Each action sets the ViewBag title and tab,
 * calls a site service, and casts its AppendData to a typed list. It then returns a named partial
 * view for AJAX requests and the full view otherwise. The POST versions of Seo and Setting first
 * turn a comma-separated ids string into integers and delete or activate those records, then
 * reload the requested page so the list shows the change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;

using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.MyEnum;
using MeltaRo.P2P.Site.IServices;

using System.Configuration;
using System.Data.SqlClient;
using MeltaRo.P2P.Data.Model.Borrows;
using MeltaRo.P2P.Data.Model.UIs;
using MeltaRo.P2P.Data.Model.Banks;
using MeltaRo.P2P.Data.Model.Admins;
using MeltaRo.P2P.Data.Model.Loans;
using MeltaRo.P2P.Data.Model.Guaranty;
using MeltaRo.P2P.Data.Model.Settings;

using PushProduct;

using MeltaRo.P2P.Component.Base;
using MeltaRo.P2P.Site.Models.User;
using MeltaRo.P2P.Common.Helpers;

namespace MeltaRo.P2P.Site.Background.Controllers
{
    public partial class HomeController : BaseController
    {

        /// <summary>
        /// 网站日志
        /// </summary>
        /// <returns></returns>
        [Authorize]
        [HttpPost]
        public ActionResult Logs(int Category = 0, int pageSize = 10, string name = "", int id = 1, string ids = "")
        {

            ViewBag.Title = "资金记录";
            ViewBag.Tab = "Logs";

            // Builds the category dropdown with "全部" (value 0) first, then one item per
            // ChangeAssetsLogCategoryEnum value, using the member name as text and its integer as
            // value.
            var mList = new List<SelectListItem>();
            mList.Add(new SelectListItem { Text = "全部", Value = "0" });
            foreach (int i in Enum.GetValues(typeof(ChangeAssetsLogCategoryEnum)))
            {
                var name_Category = Enum.GetName(typeof(ChangeAssetsLogCategoryEnum), i);
                var value_Category = i.ToString();
                // Category 0 means all categories, so only a nonzero match is marked selected;
                // e.g. Category=2 selects the member whose value is 2, while Category=0 selects no
                // item.
                if (Category != 0 && Category == i)
                {
                    mList.Add(new SelectListItem { Text = name_Category, Value = value_Category, Selected = true });
                }
                else
                {
                    mList.Add(new SelectListItem { Text = name_Category, Value = value_Category });
                }
            }
            ViewData["type"] = mList;

            // id is the page number and pageSize the rows per page, and Category filters the logs;
            // the as cast yields null if AppendData is not a List<OperationLog>, and the view then
            // gets a null model.
            var menu = _IAccountAdminSiteService.GetOperationLogs(id, pageSize, name, Category).AppendData as List<OperationLog>;
            // AJAX paging requests get only the _Logs partial so the page can replace its table
            // without a full reload.
            if (Request.IsAjaxRequest()) return PartialView("_Logs", menu);
            return View(menu);
        }

        /// <summary>
        /// 权限设置
        /// </summary>
        /// <returns></returns>
        [Authorize]
        public ActionResult Access()
        {
            ViewBag.Title = "权限设置";
            // The whole admin list goes to the view through ViewBag rather than as the model.
            ViewBag.Data = _IAccountAdminSiteService.GetAllAdminList().AppendData;
            ViewBag.Tab = "Access";
            return View();
        }


        /// <summary>
        /// 网站配置
        /// </summary>
        /// <returns></returns>
        [Authorize]
        public ActionResult Seo(int id = 1)
        {
            ViewBag.Title = "SEO配置";
            ViewBag.Tab = "Seo";

            // The first load uses a fixed page size of 10 and an empty name filter.
            var links = _IUISiteService.GetLinks(id, 10, "").AppendData as List<Links>;

            if (Request.IsAjaxRequest()) return PartialView("_SEO", links);
            return View(links);
        }

        /// <summary>
        /// 网站配置
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult Seo(int type, int pageSize = 10, string name = "", int id = 1, string ids = "", int pageIndex = 1)
        {
            ViewBag.Title = "SEO配置";
            ViewBag.Tab = "Seo";

            // id is the page that gets fetched, so it is raised to at least pageIndex; e.g. id=1
            // with pageIndex=3 fetches page 3.
            if (id < pageIndex)
            {
                //防止没有记录
                id = pageIndex;
            }

            if (!string.IsNullOrEmpty(ids))
            {
                // Tokens that fail to parse, such as blanks or text, are skipped; e.g. "3,x,5"
                // gives [3,5].
                var idArray = ids.Split(',');

                var idList = new List<int>();

                foreach (string str in idArray)
                {
                    int i;
                    if (Int32.TryParse(str, out i))
                        idList.Add(i);
                }
                // Type 0 deletes and any other type activates. Several ids use the list overload,
                // exactly one uses the single-id overload, and no ids does nothing.
                if (type == 0)
                {
                    if (idList.Count() > 1)
                        _IUISiteService.DeleteLink(idList);
                    else if (idList.Count() == 1)
                        _IUISiteService.DeleteLink(idList[0]);
                }
                else
                {
                    if (idList.Count() > 1)
                        _IUISiteService.LinkActivate(idList, true);
                    else if (idList.Count() == 1)
                        _IUISiteService.LinkActivate(idList[0], true);
                }
            }

            // The list is read after the delete or activate step, so the returned page already
            // reflects those changes.
            var links = _IUISiteService.GetLinks(id, pageSize, name).AppendData as List<Links>;
            if (Request.IsAjaxRequest()) return PartialView("_SEO", links);
            return View(links);
        }
        /// <summary>
        /// 获取地址
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public ActionResult Area(int pid)
        {
            // The list starts empty, so a failing service call still renders the partial with an
            // empty list instead of an error.
            var address = new List<Address>();
            try
            {
                // Passes the parent id to the _Area partial.
                ViewBag.Id = pid;
                address = _IBankSiteService.GetAddress(pid).AppendData as List<Address>;
            }
            catch (Exception err)
            {
                Logger.Debug("Area is error" + err.ToString());
                address = new List<Address>();
            }
            return PartialView("_Area", address);
        }

        /// <summary>
        /// 网站配置
        /// </summary>
        /// <returns></returns>
        [Authorize]
        public ActionResult Setting()
        {
            ViewBag.Title = "网站配置";
            ViewBag.Tab = "Setting";
            // A default BasicSettings keeps ViewBag.Data non-null when the settings lookup returns
            // nothing.
            ViewBag.Data = new BasicSettings();

            var data = _ISettingSiteService.GetSettingItemById(1).AppendData;
            if (data != null)
                ViewBag.Data = data;

            // The first page of 10 addresses becomes the view model.
            var address = _IBankSiteService.GetAddress(1, 10, 0).AppendData;
            return View(address);
        }

        /// <summary>
        /// 网站配置
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult Setting(int type = 0 ,int pageSize = 10, int pid = 0, int id = 1, string ids = "", string name = "")
        {
            ViewBag.Title = "管理员管理";
            ViewBag.Tab = "Setting";

            if (!string.IsNullOrEmpty(ids))
            {
                var idArray = ids.Split(',');

                var idList = new List<int>();

                foreach (string str in idArray)
                {
                    int i;
                    if (Int32.TryParse(str, out i))
                        idList.Add(i);
                }
                // Only type 0 changes anything; other types just reload the address list.
                if (type == 0)
                {
                    if (idList.Count() > 1)
                        _IBankSiteService.DeleteAddress(idList);
                    else if (idList.Count() == 1)
                        _IBankSiteService.DeleteAddress(idList[0]);
                }
            }
            // Reloads page id after any deletion, filtered by name.
            var result = _IBankSiteService.GetAddress(id, pageSize, 0, name).AppendData as List<Address>;
            if (Request.IsAjaxRequest()) return PartialView("_Setting", result);
            return View(result);
        }

        /// <summary>
        /// 管理员管理
        /// </summary>
        /// <returns></returns>
        public ActionResult Admins(int id = 1)
        {
            ViewBag.Title = "管理员管理";
            ViewBag.Tab = "Admins";

            // Admin paging uses a fixed page size of 10 and no name filter.
            var admins = _IAccountAdminSiteService.GetAdmins(id,10,"").AppendData as List<Admin>;

            if (Request.IsAjaxRequest()) return PartialView("_Admins", admins);
            return View(admins);
        }
    }
}
