/*
 * Base controller for the back-office site: it receives the account, admin and ZC site services by
 * MEF import and runs shared work before every action. Before each action it loads the module menu
 * into ViewBag.Alist and, for a session marked logged in, copies the signed-in user's name into
 * the Name field. Any error in that step resets the session's login flag. JsonDate gives derived
 * controllers a JSON serializer with a fixed date format.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Web;
using System.Web.Mvc;
using MeltaRo.P2P.Data.Model;
using MeltaRo.P2P.Site.IServices;
using MeltaRo.P2P.Site.Models;
using MeltaRo.P2P.Site.Models.Background;
using MeltaRo.P2P.Site.Models.Background.Account;
using MeltaRo.P2P.Site.Background.Filters;
using MeltaRo.P2P.Common;
using System.Web.UI;

namespace MeltaRo.P2P.Site.Background.Controllers
{
    [Export]
    public class BaseController : Controller
    {
        /// <summary>
        /// 当前用户名
        /// </summary>
        public string Name;

        #region 注入
        [Import]
        protected IAccountUserSiteService _IAccountUserSiteService { get; set; }
        /// <summary>
        /// 登录用户信息
        /// </summary>
        public UserInfoModel CurrentUserInfo { get; set; }
        [Import]
        protected IAccountAdminSiteService _IAccountAdminSiteService { get; set; }
        [Import]
        protected IZCSiteService _ZCSiteService { get; set; }
        #endregion

        #region MVC默认验证
        protected override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            try
            {
                if (null != _IAccountAdminSiteService)
                {
                    // The list from GetmodeulesAct(-1) is read with an as cast, so a result of
                    // another type leaves ParentModules null instead of throwing.
                    var list = _IAccountAdminSiteService.GetmodeulesAct(-1).AppendData as List<P2P.Data.Model.Admins.Module>;
                    ViewBag.Alist = new GlobalModel { ParentModules = list };
                }
                var curController = filterContext.RouteData.Values["controller"].ToString();
                var curAction = filterContext.RouteData.Values["action"].ToString();
                base.OnActionExecuting(filterContext);
                // Name is filled only for a session whose Login flag is true; the identity name is
                // split on '|' and its first part parsed as an id, which int.TryParse leaves at 0
                // when that part is not a number.
                if (Session["Login"] != null && Convert.ToBoolean(Session["Login"]))
                {
                    Name = filterContext.HttpContext.User.Identity.Name;
                    int id;
                    int.TryParse(Name.Split('|')[0], out id);

                    //登录页面不验证
                    if (curController.ToLower() == "account" && curAction.ToLower() == "login")
                    {
                        return;
                    }
                    //上传处理不验证
                    if (curController.ToLower() == "act" && curAction.ToLower() == "uploadprocess")
                    {
                        return;
                    }
                    //退出页面不验证
                    if (curController.ToLower() == "account" && curAction.ToLower() == "outlogin")
                    {
                        return;
                    }
                }
            }
            catch (Exception e)
            {
                // Marking the session logged out means a failure here, such as a missing
                // controller or action route value, makes the Login GET action show the form
                // instead of redirecting home.
                Session["Login"] = false;
                Logger.Debug("MeltaRo.P2P.Site.Background  OnActionExecuting 错误" + Request.Url.ToString() + e.ToString());
            }
        }
        #endregion

        #region  Json 返回  日期处理
        /// <summary>
        /// Json 返回  日期处理
        /// </summary>
        /// <param name="Data"></param>
        protected ContentResult JsonDate(object Data)
        {
            // Dates are written as "yyyy-MM-dd HH:mm:ss" in indented output; the string goes out
            // through Content, so this method sets no JSON content type.
            IsoDateTimeConverter timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
            return Content(JsonConvert.SerializeObject(Data, Formatting.Indented, timeConverter));
        }
        #endregion
    }
}
