/*
 * Admin-side actions for the withdrawal list, the funds change log and the statistics pages. Each
 * action sets ViewBag Title and Tab, reads a list from the account service's AppendData when it
 * needs data, and returns a partial view for AJAX requests or a full view otherwise. Both
 * FundsRecord actions build the same category dropdown from ChangeAssetsLogCategoryEnum. They also
 * load the users behind the listed log entries in one batch for the view.
 */
using MeltaRo.P2P.Data.Model.User;
using System.Web.Mvc;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.MyEnum;
using MeltaRo.P2P.Data.Model;
using MeltaRo.P2P.Site.Models;
using MeltaRo.P2P.Component;
using System.Collections.Generic;
using System.Linq;
using MeltaRo.P2P.Data.Model.Project;
using Newtonsoft.Json;
using System;
namespace MeltaRo.P2P.Site.Background.Controllers
{
   public partial class HomeController : BaseController
    {
        /// <summary>
        /// 待审核提现
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult Withdraw(int pageSize = 10, string name = "", int id = 1)
        {
            ViewBag.Title = "提现未审核管理";
            ViewBag.Tab = "Withdraw";

            // The id, pageSize and name arguments are passed straight through, and the last two
            // arguments are fixed at 0.
            var withdraws = _IAccountUserSiteService.GetUserWithdraws(id, pageSize, name, 0, 0).AppendData as List<UserWithdraw>;
            // AJAX calls get only the "_Withdraw" partial, so just the list markup is replaced.
            if (Request.IsAjaxRequest())
                return PartialView("_Withdraw", withdraws);
            return View(withdraws);
        }
        /// <summary>
        /// 充值资金记录
        /// </summary>
        /// <returns></returns>
        public ActionResult FundsRecord(int id = 1)
        {
            ViewBag.Title = "资金记录";
            ViewBag.Tab = "FundsRecord";
            var items = new List<SelectListItem>();
            // Each enum member becomes an option whose Text is the member name and whose Value is
            // its integer, so a member with value 3 gives Value "3".
            foreach (var value in Enum.GetValues(typeof(ChangeAssetsLogCategoryEnum)))
            {
                var name = Enum.GetName(typeof(ChangeAssetsLogCategoryEnum), value);
                var svalue = ((int)value).ToString();
                items.Add(new SelectListItem() { Text = name, Value = svalue });
            }
            // The "0" option stands for every category and is preselected, matching the category 0
            // passed to the service below.
            items.Add(new SelectListItem() { Text = "全部", Value = "0", Selected = true });
            ViewData["type"] = items;
            // The GET form always asks for a page of 10 with an empty name and category 0;
            // filtering goes through the POST overload.
            var changeAssetsLog = _IAccountUserSiteService.GetChangeAssetsLogs(id, 10, "", 0).AppendData as List<ChangeAssetsLog>;
            // Collecting the distinct user ids lets one batched call fetch every user shown on
            // this page instead of one lookup per row.
            List<int> userIds = changeAssetsLog.Distinct(m => m.UserId).Select(m => m.UserId).ToList();
            List<Users> userList = _IAccountUserSiteService.GetUserListByUserIdList(userIds).AppendData as List<Users>;
            ViewBag.userList = userList;
            // The cast to ActionResult is needed because the conditional's branches are
            // PartialViewResult and ViewResult, which have no common type otherwise.
            return Request.IsAjaxRequest() ? PartialView("_FundsRecord", changeAssetsLog) : (ActionResult)View(changeAssetsLog);
        }
        /// <summary>
        /// 精确搜索
        /// </summary>
        /// <param name="Category"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <param name="id"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult FundsRecord(int Category = 0, int pageSize = 10, string name = "", int id = 1, string ids = "")
        {
            ViewBag.Title = "资金记录";
            ViewBag.Tab = "FundsRecord";
            var items = new List<SelectListItem>();
            // Here the "0" option comes first and is not marked selected, so it shows by default
            // only when no enum option is selected.
            items.Add(new SelectListItem() { Text = "全部", Value = "0" });
            foreach (var value in Enum.GetValues(typeof(ChangeAssetsLogCategoryEnum)))
            {
                var name2 = Enum.GetName(typeof(ChangeAssetsLogCategoryEnum), value);
                var svalue = ((int)value).ToString();
                // The Category != 0 guard means a request for all categories selects no enum
                // option.
                if (Category != 0 && Category == (int)value)
                {
                    items.Add(new SelectListItem() { Text = name2, Value = svalue, Selected = true });
                }
                else
                {
                    items.Add(new SelectListItem() { Text = name2, Value = svalue });
                }
            }

            ViewData["type"] = items;
            // The posted Category, name, page size and id go to the service unchanged, so the list
            // matches the filter shown in the dropdown.
            var changeAssetsLog = _IAccountUserSiteService.GetChangeAssetsLogs(id, pageSize, name, Category).AppendData as List<ChangeAssetsLog>;
            List<int> userIds = changeAssetsLog.Distinct(m => m.UserId).Select(m => m.UserId).ToList();
            List<Users> userList = _IAccountUserSiteService.GetUserListByUserIdList(userIds).AppendData as List<Users>;
            ViewBag.userList = userList;
            return Request.IsAjaxRequest() ? PartialView("_FundsRecord", changeAssetsLog) : (ActionResult)View(changeAssetsLog);
        }
        /// <summary>
        /// 资金统计
        /// </summary>
        /// <returns></returns>
        public ActionResult FundTj()
        {
            // The statistics actions take no input and build no model, so their views must supply
            // all of their content.
            ViewBag.Title = "资金统计";
            ViewBag.Tab = "FundTj"; 
            return View();
        }
        public ActionResult UsersTj()
        {
            ViewBag.Title = "用户统计";
            ViewBag.Tab = "UsersTj"; 
            return View();
        }
        //项目
        public ActionResult ProjectTj()
        {
            ViewBag.Title = "项目统计";
            ViewBag.Tab = "ProjectTj"; 
            return View();
        }
        /// <summary>
        /// 收益统计
        /// </summary>
        /// <returns></returns>
        public ActionResult IncomeTj()
        {
            ViewBag.Title = "收益统计";
            ViewBag.Tab = "IncomeTj"; 
            return View();
        }
        /// <summary>
        /// 会计统计
        /// </summary>
        /// <returns></returns>
        public ActionResult CheckTj()
        {
            ViewBag.Title = "会计统计";
            ViewBag.Tab = "CheckTj"; 
            return View();
        }
    }
}
