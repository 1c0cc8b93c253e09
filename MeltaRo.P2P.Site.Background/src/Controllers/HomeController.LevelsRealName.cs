/*
 * Admin back-office pages for credits, user levels, real-name authentication, monthly statistics
 * and online recharge, all in one part of HomeController. The GET actions load a first page of ten
 * rows with no name filter. The POST actions for levels and authentication parse a comma-separated
 * id list, then either delete those records or activate them, and reload the page of rows. When
 * the request is an Ajax request, only the partial view of the table is returned, so the list can
 * be refreshed in place.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Web.Mvc;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.Model;
using MeltaRo.P2P.Data.Model.Bid;
using MeltaRo.P2P.Data.Model.ContentManage;
using MeltaRo.P2P.Data.Model.User;
using MeltaRo.P2P.Site.Models;
#endregion

namespace MeltaRo.P2P.Site.Background.Controllers
{
    /// <summary>
    /// 后台首页
    /// </summary>
    public partial class HomeController : BaseController
    {
        /// <summary>
        /// 积分管理
        /// </summary>
        /// <returns></returns>
        /// 

       [Authorize]
        public ActionResult Credits()
        {
            ViewBag.Title = "积分管理";
            ViewBag.Tab = "Credits";
            return View();
        }


        /// <summary>
        /// 会员等级
        /// </summary>
        /// <returns></returns>
        public ActionResult Levels(int id=1)
        {
            ViewBag.Title = "用户等级";
            ViewBag.Tab = "Levels";
            // AppendData is cast with "as", so the model is null if the service returns something
            // other than a list of UserLevel.
            List<UserLevel> model = _IAccountUserSiteService.GetLevels(id, 10,"").AppendData as List<UserLevel>;
            if (Request.IsAjaxRequest()) return PartialView("_Levels", model);
            return View(model);
        }



        /// <summary>
        /// When type is 0 the ids are deleted; any other type activates them.
        /// </summary>
        [HttpPost]
        public ActionResult Levels(int type = 0, int pageSize = 10, string name = "", int id = 1, string ids = "", int pageIndex = 1)
        {
            ViewBag.Title = "用户等级";
            ViewBag.Tab = "Levels";
            // id is the page number and is raised to pageIndex when pageIndex is larger. For
            // example, id=1 and pageIndex=3 load page 3, while id=5 and pageIndex=3 keep page 5.
            if (id < pageIndex)
            {
                id = pageIndex;
            }
            if (!string.IsNullOrEmpty(ids))
            {
                // Entries that do not parse as integers are skipped without error, so "4,x,,7"
                // yields 4 and 7.
                string[] typestring = ids.Split(new char[] { ',' });//删除ids合法性校验
                List<int> typenumber = new List<int>();
                foreach (string s in typestring)
                {
                    int result;
                    if (Int32.TryParse(s, out result))
                        typenumber.Add(result);
                }
                if (type == 0)
                {
                    // With two or more ids the list overload is called, with exactly one the
                    // single-id overload, and with none nothing is called.
                    if (typenumber.Count() > 1)
                        _IAccountUserSiteService.DeleteLevel(typenumber);
                    else if (typenumber.Count() == 1)
                        _IAccountUserSiteService.DeleteLevel(typenumber[0]);
                }
                else
                {
                    // Activation always passes true; this action never deactivates.
                    if (typenumber.Count() > 1)
                        _IAccountUserSiteService.LevelsActivate(typenumber, true);
                    else if (typenumber.Count() == 1)
                        _IAccountUserSiteService.LevelsActivate(typenumber[0], true);
                }
            }
            // The list is loaded after the delete or activate step, so the returned page already
            // reflects those changes.
            List<UserLevel> model = _IAccountUserSiteService.GetLevels(id, pageSize, name).AppendData as List<UserLevel>;
            if (Request.IsAjaxRequest()) return PartialView("_Levels", model);
            return View(model);
        }





        #region 用户实名认证


        /// <summary>
        /// 用户实名认证
        /// </summary>
        /// <returns></returns>
        /// 
       [Authorize]
        public ActionResult Authentication(int id =1)
        {
            ViewBag.Title = "认证管理";
            ViewBag.Tab = "Authentication";
            // Unlike the POST action, this GET action has no Ajax branch and always returns the
            // full view.
            List<Users> model = _IAccountUserSiteService.GetAllUserList(id, 10, "").AppendData as List<Users>;
            return View(model);
        }

        [HttpPost]
        public ActionResult Authentication( int pageSize = 10, int type = 0, string name = "", int id = 1, string ids = "", int pageIndex = 1)
        {
            ViewBag.Title = "认证管理";
            ViewBag.Tab = "Authentication";
            // Same page rule as in Levels: the larger of id and pageIndex is used.
            if (pageIndex > id)
            {
                id = pageIndex;
            }
            if (!string.IsNullOrEmpty(ids))
            {
                string[] typestring = ids.Split(new char[] { ',' });//删除ids合法性校验
                List<int> typenumber = new List<int>();
                foreach (string s in typestring)
                {
                    int result;
                    if (Int32.TryParse(s, out result))
                        typenumber.Add(result);
                }
                // Type 0 deletes the users; any other type marks their real-name status as
                // activated.
                if (type == 0)
                {
                    if (typenumber.Count() > 1)
                        _IAccountUserSiteService.DeleteUser(typenumber);
                    else if (typenumber.Count() == 1)
                        _IAccountUserSiteService.DeleteUser(typenumber[0]);
                }
                else
                {
                    if (typenumber.Count() > 1)
                        _IAccountUserSiteService.UserRealNameActivate(typenumber, true);
                    else if (typenumber.Count() == 1)
                        _IAccountUserSiteService.UserRealNameActivate(typenumber[0], true);
                }
            }
            // The user list is reloaded with the requested page size and name filter after the
            // change.
            List<Users> model = _IAccountUserSiteService.GetAllUserList(id, pageSize, name).AppendData as List<Users>;
            if (Request.IsAjaxRequest()) return PartialView("_Authentication", model);
            return View(model);
        }


        /// <summary>
        /// 月统计
        /// </summary>
        /// <returns></returns>
        public ActionResult MonthStatistics()
        {
            ViewBag.Title = "月统计";
            ViewBag.Tab = "MonthStatistics";



            // The view is rendered without a model.
            return View();
        }

     #endregion


        #region 充值管理

        /// <summary>
        /// 充值管理
        /// </summary>
        /// <returns></returns>
        public ActionResult PayOnline(int id = 1)
        {
            ViewBag.Title = "充值管理";
            ViewBag.Tab = "Pay";

           // The first page of payment records is loaded with a page size of ten.
           List<UserPay> model = _IAccountUserSiteService.GetUserPayOnline(id, 10, "", "", true).AppendData as List<UserPay>;
            // The user ids of the listed payments are collected once each, so all their users are
            // fetched in a single call.
            List<int> userlist1 = model.Distinct(m => m.UserId).Select(m => m.UserId).ToList();
            List<Users> userList = _IAccountUserSiteService.GetUserListByUserIdList(userlist1).AppendData as List<Users>;

            // The view reads this list to show user details beside each payment.
            ViewBag.userList = userList;

            if (Request.IsAjaxRequest()) return PartialView("_Payonline", model);

            return View(model);
        }
        #endregion

    }




}
