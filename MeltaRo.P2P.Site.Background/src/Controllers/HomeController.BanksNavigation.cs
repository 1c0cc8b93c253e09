/*
 * Backs admin pages: a not-found page, an error page, a switch for the red packet setting, paged
 * bank and navigation lists with bulk delete or activate, a single-file upload, and password, role
 * and fund-log pages. Each list action loads one page through a site service, casts the result's
 * AppendData to a typed list, and returns a partial view for Ajax requests or the full view
 * otherwise. The POST list actions first parse a comma-separated id string, apply a delete or an
 * activate, and only then reload the page, so the response already shows the change.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using MeltaRo.P2P.Site.IServices;
using MeltaRo.P2P.Site.Models;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MyEnum = MeltaRo.P2P.Common.MyEnum;
using MeltaRo.P2P.Data.Model.Admins;
using MeltaRo.P2P.Data.Model.Banks;
using MeltaRo.P2P.Data.Model.Settings;
using MeltaRo.P2P.Data.Model.UIs;
using System;

namespace MeltaRo.P2P.Site.Background.Controllers
{

    public partial class HomeController : BaseController
    {

        public ActionResult NotFound(string ReturnUrl)
        {
            // The return URL is handed to the view as given.
            this.ViewBag.ReturnUrl = ReturnUrl;
            return View();
        }

        /// <summary>
        /// 开启或关闭红包功能
        /// </summary>
        public ActionResult SwitchRedRedPacket(string option)
        {
            // Asks for page 1 with page size 1 of the settings whose Default is true, so only the
            // first match can be updated.
            var builders = _ISettingSiteService.GetSysSettingList(m => m.Default == true, 1, 1).AppendData as IList<SysSetting>;
            // When no default setting comes back, nothing is changed.
            if (builders != null && builders.Count > 0)
            {

                // Only the exact string "true" turns the switch on; "True", null or any other
                // value turns it off.
                if (option == "true")
                {
                    var updateLst = new List<UpdateProperty>();
                    updateLst.Add(new UpdateProperty { Name = "RedPacketSwitch", Value = true });
                    _ISettingSiteService.UpdateSysSetting(builders[0].Id, updateLst, true);


                }
                else
                {
                    var updateLst = new List<UpdateProperty>();
                    updateLst.Add(new UpdateProperty { Name = "RedPacketSwitch", Value = false });
                    _ISettingSiteService.UpdateSysSetting(builders[0].Id, updateLst, true);


                }
            }
            // The response is status OK whether or not a default setting was found.
            return Content(StringHelper.BuildJsonString(new { status="OK" }));
        }
        public ActionResult ApplicationError(Exception exception)
        {
            // The flag goes to the view as 1 or 0, and the exception is passed to the view only in
            // debug mode.
            this.ViewBag.IsDebug = _IsDebug ? 1 : 0;
            if (_IsDebug)
                return View(exception);
            return View();
        }


        #region 银行管理
        [Authorize]
        public ActionResult BankManager(int id = 1)
        {
          ViewBag.Tab = "BankManager";
            this.ViewBag.Title = "银行管理";
            // The GET request always uses page size 10 and an empty name filter. The as cast gives
            // null if AppendData is not a List<BankManager>, and the view then receives null.
            List<BankManager> lstItems = _IBankSiteService.GetBanks(id, 10, "").AppendData as List<BankManager>;
            if (Request.IsAjaxRequest())
                return PartialView("_BankManager", lstItems);
            return View(lstItems);
        }
        [HttpPost]
        public ActionResult BankManager(int id = 1, int type = 0, int pageSize = 10, string name = "", string ids = "", int pageIndex = 1)
        {
            this.ViewBag.Title = "银行管理";
            this.ViewBag.Tab = "BankManager";
            // pageIndex replaces id only when it is larger. For example, id=1 with pageIndex=3
            // gives page 3, while id=4 with pageIndex=2 stays on page 4.
            if (pageIndex > id)
            {
                id = pageIndex;
            }
            if (!String.IsNullOrEmpty(ids))
            {
                string[] arrInfo = ids.Split(',');
                List<int> lstIds = new List<int>();
                int tInt;
                foreach (string info in arrInfo)
                {
                    // Entries that are not numbers are skipped without error, so "3,x,5" becomes
                    // [3,5]. If no entry parses, neither service call is made.
                    if (Int32.TryParse(info, out tInt))
                        lstIds.Add(tInt);
                }
                // A type of 0 deletes. Any other type activates with true. A single id goes to the
                // single-id overload, and several ids go to the list overload.
                if (type == 0)
                {//删除
                    if (lstIds.Count() > 1)
                        _IBankSiteService.DeleteBank(lstIds);
                    else if (lstIds.Count() == 1)
                        _IBankSiteService.DeleteBank(lstIds[0]);
                }
                else
                {//活动
                    if (lstIds.Count() > 1)
                        _IBankSiteService.BankActivate(lstIds, true);
                    else if (lstIds.Count() == 1)
                        _IBankSiteService.BankActivate(lstIds[0], true);
                }
            }
            #region 获取指定记录
            // The page is read after the delete or activate, so it reflects those changes and the
            // name filter.
            List<BankManager> lstItems = _IBankSiteService.GetBanks(id, pageSize, name).AppendData as List<BankManager>;
            #endregion
            if (Request.IsAjaxRequest())
                return PartialView("_BankManager", lstItems);
            return View(lstItems);
        }
        #endregion
        #region 导航菜单设置
        [Authorize]

        public ActionResult Module(int id =1)
        {
          ViewBag.Tab = "Module";
            this.ViewBag.Title = "菜单设置";
            // Same paging as the bank list: page id, size 10, no name filter.
            List<Navigation> lstItems = _IUISiteService.GetAllNavigationList(id, 10, "").AppendData as List<Navigation>;
            if (Request.IsAjaxRequest())
                return PartialView("_Module", lstItems);
            return View(lstItems);
        }
        [HttpPost]
        public ActionResult Module(int pageSize = 10, int type = 0, string name = "",
            int id = 1, string ids = "", int pageIndex = 1)
        {
            this.ViewBag.Title = "菜单设置";
            this.ViewBag.Tab = "Module";
            // Same page rule as the bank POST: the larger of id and pageIndex is used.
            if (pageIndex > id)
            {
                id = pageIndex;
            }
            if (!String.IsNullOrEmpty(ids))
            {
                string[] arrInfo = ids.Split(',');
                List<int> lstIds = new List<int>();
                int tInt;
                foreach (string info in arrInfo)
                {
                    if (Int32.TryParse(info, out tInt))
                        lstIds.Add(tInt);
                }
                // Type 0 deletes the parsed navigation ids and any other type activates them.
                // Non-numeric entries were already dropped.
                if (type == 0)
                {//删除
                    if (lstIds.Count() > 1)
                    {
                        _IUISiteService.DeleteNavigation(lstIds);
                    }
                    else if (lstIds.Count() == 1)
                    {
                        _IUISiteService.DeleteNavigation(lstIds[0]);
                    }
                }
                else
                {//活动
                    if (lstIds.Count() > 1)
                        _IUISiteService.NavigationActivate(lstIds, true);
                    else if (lstIds.Count() == 1)
                        _IUISiteService.NavigationActivate(lstIds[0], true);
                }
            }
            #region 获取指定记录
            // The navigation list is reloaded after the changes, using the requested page size and
            // name.
            List<Navigation> lstItems = _IUISiteService.GetAllNavigationList(id, pageSize, name).AppendData as List<Navigation>;
            #endregion
            if (Request.IsAjaxRequest())
                return PartialView("_Module", lstItems);
            return View(lstItems);
        }
        #endregion


        #region 上传文件
        [HttpPost]
        public ActionResult Upload(FormCollection form)
        {
            // If no file was posted, or the first file is empty, the view is returned without
            // saving anything.
            if (Request.Files.Count == 0)
            {
                return View();
            }
            HttpPostedFileBase hpFile = Request.Files[0];
            if (hpFile.ContentLength == 0)
            {
                return View();
            }
            // Only the first posted file is saved, and always to the same mapped path, so each
            // upload replaces the file saved before it.
            hpFile.SaveAs(Server.MapPath("~/UploadFile\\\\newfile"));
            return View();
        }
        #endregion

        #region 修改密码
        [Authorize]

        public ActionResult Pwd()
        {

            this.ViewBag.Title = "密码修改";
            ViewBag.Tab = "Pwd";
            return View();
        }
        #endregion

        #region 角色设置
        [Authorize]

        public ActionResult Roles()
        {
            this.ViewBag.Title = "角色管理";
          ViewBag.Tab = "Roles";
          // Role page loaded with a first argument of 0 and a page size of 5.
          List<Role> lstItems = _IAccountAdminSiteService.GetAllRoleList(0, 5).AppendData as List<Role>;
            if (Request.IsAjaxRequest())
                return PartialView("_Roles", lstItems);
          // A null role list skips the first view call and goes to the else branch.
          if (lstItems != null)
          {
            return View(lstItems);
          }
          else
          {
            List<Role> lstRoles = new List<Role>();
            return View(lstRoles as Webdiyer.WebControls.Mvc.PagedList<Role>);
          } 
        }

        #endregion
        #region 资金记录信息

        [Authorize]

        public ActionResult Logs(int id = 1)
        {
            this.ViewBag.Title = "资金记录";
            ViewBag.Tab = "Logs";
            List<SelectListItem> lstSelectListItem = new List<SelectListItem>();
            // Builds the type dropdown from the enum, with each member's name as the text and its
            // integer value as the value.
            var names = Enum.GetValues(typeof(MyEnum.ChangeAssetsLogCategoryEnum));
            foreach (int name in names)
            {
              string tText = Enum.GetName(typeof(MyEnum.ChangeAssetsLogCategoryEnum), name);
              string tValue = name.ToString();
              lstSelectListItem.Add(new SelectListItem { Text = tText, Value = tValue });
            }
            // The "全部" entry is added last with value 0 and is marked selected.
            lstSelectListItem.Add(new SelectListItem { Text = "全部", Value = "0" , Selected = true});
            ViewData["type"]= lstSelectListItem;

            // Loads page id of the operation logs with page size 10, an empty filter string and a
            // final argument of 0.
            List<OperationLog> lstItems = _IAccountAdminSiteService.GetOperationLogs(id, 10, "", 0).AppendData as List<OperationLog>;
            if (Request.IsAjaxRequest())
                return PartialView("_Logs", lstItems);
            return View(lstItems);
        }
        #endregion

    }
}
