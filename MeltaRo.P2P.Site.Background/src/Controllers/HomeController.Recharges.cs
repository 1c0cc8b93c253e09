/*
 * Back-office actions for paging, activating and exporting online and offline recharge records,
 * plus paging withdrawal requests. Each listing action may first activate the recharges whose ids
 * come in the comma-separated ids field. It then reads a page of UserPay records from the account
 * service, collects their distinct user ids and loads those users into ViewBag.userList for the
 * view. Ajax requests get a partial view so the list can be refreshed in place. The export actions
 * read records without paging, pair each one with its user, and write them to an .xls file through
 * ExcelHelper using a property-to-header map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Component.Linq;
using MeltaRo.P2P.Data.Model.User;
using MeltaRo.P2P.Site.IServices;
using MeltaRo.P2P.Site.Models.Background;

namespace MeltaRo.P2P.Site.Background.Controllers
{
    /// <summary>
    /// 首页控制器
    /// </summary>
    public partial class HomeController : BaseController
    {
        #region 线上充值

        /// <summary>
        /// 线上充值
        /// </summary>
        /// <param name="id">页数</param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult PayOnline(int pageSize = 10, string name = "", int id = 1, string ids = "")
        {
            // Both recharge pages share the "Pay" tab value, so the same menu entry stays marked
            // for online and offline recharges.
            ViewBag.Title = "充值管理";
            ViewBag.Tab = "Pay";
            // Activation runs before the page is read, so the query that follows is issued after
            // the change.
            if (!string.IsNullOrEmpty(ids))
            {
                // Entries that are not integers are dropped without error. For example, "3,x,5"
                // gives [3,5] and uses the list overload; "7" uses the single-id overload; "x" or
                // "," gives an empty list and no activation call.
                var array = ids.Split(',');

                var list = new List<int>();

                foreach (var item in array)
                {
                    int i;
                    if (int.TryParse(item, out i))
                        list.Add(i);
                }

                if (list.Count() > 1)
                    _IAccountUserSiteService.UserMoneyPayActivate(list, true);
                else if (list.Count() == 1)
                    _IAccountUserSiteService.UserMoneyPayActivate(list[0], true);
            }
            var userPays = new List<UserPay>();

            // The time filter is read straight from the posted form rather than bound as a
            // parameter. When it is empty or missing, the overload without a time argument is
            // used.
            var time = this.Request.Form["time"];
            if (!string.IsNullOrEmpty(time))
            {

                userPays = _IAccountUserSiteService.GetUserPayOnline(id, pageSize, name, time).AppendData as List<UserPay>;
            }
            else
            {
                userPays = _IAccountUserSiteService.GetUserPayOnline(id, pageSize, name).AppendData as List<UserPay>;
            }


            // Distinct here is the keyed overload from MeltaRo.P2P.Component.Linq. It makes each
            // user appear once, so the user lookup takes one id per person, not one per payment.
            List<int> list1 = userPays.Distinct(m => m.UserId).Select(m => m.UserId).ToList();

            // The view gets payments as its model and their users separately through
            // ViewBag.userList, so it must match the two by UserId itself.
            var userList = _IAccountUserSiteService.GetUserListByUserIdList(list1).AppendData as List<Users>;

            ViewBag.userList = userList;
            // An Ajax post re-renders only the "_Payonline" partial; a normal post renders the
            // full page.
            if (Request.IsAjaxRequest()) return PartialView("_Payonline", userPays);
            return View(userPays);
        }
        #endregion
        /// <summary>
        /// Writes all online recharge rows to an Excel download instead of returning a view. The
        /// same service call with first argument 2 feeds the offline export below.
        /// </summary>
        public void PayOnlineExportExcel()
        {
            List<InvestorModel> lstall = new List<InvestorModel>();
            var userPays = _IAccountUserSiteService.GetUserPayOnline(1, true).AppendData as List<UserPay>;
            List<int> list1 = userPays.Distinct(m => m.UserId).Select(m => m.UserId).ToList();
            var userList = _IAccountUserSiteService.GetUserListByUserIdList(list1).AppendData as List<Users>;
            // A row is written only when the payment's user is found in userList. Payments without
            // a matching user, or any payment when the user lookup returns null, are left out of
            // the file.
            if (userPays != null)
            {
                foreach (var item in userPays)
                {
                    if (userList != null)
                    {
                        // This is a linear search for each payment, so the work grows with
                        // payments times users.
                        Users usr = userList.FirstOrDefault(p => p.Id == item.UserId);
                        if (usr != null)
                        {
                            InvestorModel tmp = new InvestorModel()
                            {
                                UserName = usr.Name,
                                Name = usr.RealName,
                                WaterNum = item.BillNo,
                                IdNum = item.TranId,
                                RechargeMoney = item.Money,
                                AddTime = item.DealTime,
                            };
                            lstall.Add(tmp);
                        }
                    }
                }
            }
            // Keys must match InvestorModel property names, and values become the column headers.
            // Only the six mapped properties are exported.
            Dictionary<string, string> cols = new Dictionary<string, string>() {
            {"UserName","充值会员"},
            {"Name","真实姓名"},
            {"WaterNum","充值流水号"},
            {"IdNum","第三方流水号"},
            {"RechargeMoney","充值金额"},
            {"AddTime","充值时间"}
        };
            // The file name is the current local time as a 14-digit yyyyMMddHHmmss stamp plus
            // ".xls", so two exports in the same second get the same name.
            ExcelHelper.ExExcel<InvestorModel>(lstall, DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls", cols);
        }
        #region 线下充值

        /// <summary>
        /// 线下充值
        /// </summary>
        /// <param name="id">页数</param>
        /// <returns></returns>
        public ActionResult Pay(int id = 1)
        {
            // The GET form always shows page id with a fixed size of 10 and no name filter. Paging
            // and searching with other values go through the POST overload.
            ViewBag.Title = "线下充值";
            ViewBag.Tab = "Pay";

            List<UserPay> userPays = _IAccountUserSiteService.GetUserPays(id, 10, "").AppendData as List<UserPay>;

            List<int> list1 = userPays.Distinct(m => m.UserId).Select(m => m.UserId).ToList();

            var userList = _IAccountUserSiteService.GetUserListByUserIdList(list1).AppendData as List<Users>;

            ViewBag.userList = userList;
            if (Request.IsAjaxRequest()) return PartialView("_Pay", userPays);
            return View(userPays);
        }

        /// <summary>
        /// 线下充值
        /// </summary>
        /// <param name="id">页数</param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult Pay(int pageSize = 10, string name = "", int id = 1, string ids = "")
        {
            // Mirrors the online POST action step for step, but reads offline records through
            // GetUserPays and renders the "_Pay" partial.
            ViewBag.Title = "线下充值";
            ViewBag.Tab = "Pay";
            if (!string.IsNullOrEmpty(ids))
            {
                var array = ids.Split(',');

                var list = new List<int>();

                foreach (var item in array)
                {
                    int i;
                    if (int.TryParse(item, out i))
                        list.Add(i);
                }

                if (list.Count() > 1)
                    _IAccountUserSiteService.UserMoneyPayActivate(list, true);
                else if (list.Count() == 1)
                    _IAccountUserSiteService.UserMoneyPayActivate(list[0], true);
            }
            var userPays = new List<UserPay>();

            var time = this.Request.Form["time"];
            if (!string.IsNullOrEmpty(time))
            {
                userPays = _IAccountUserSiteService.GetUserPays(id, pageSize, name, time).AppendData as List<UserPay>;
            }
            else
            {
                userPays = _IAccountUserSiteService.GetUserPays(id, pageSize, name).AppendData as List<UserPay>;
            }

            List<int> list1 = userPays.Distinct(m => m.UserId).Select(m => m.UserId).ToList();

            var userList = _IAccountUserSiteService.GetUserListByUserIdList(list1).AppendData as List<Users>;

            ViewBag.userList = userList;
            if (Request.IsAjaxRequest()) return PartialView("_Pay", userPays);
            return View(userPays);
        }
        public void PayExportExcel()
        {
            List<InvestorModel> lstall = new List<InvestorModel>();
            // Unlike the online export, the account name comes from the payment record itself
            // rather than the user. The reviewer column is filled from the payment's AdminName.
            var userPays = _IAccountUserSiteService.GetUserPayOnline(2, true).AppendData as List<UserPay>;
            List<int> list1 = userPays.Distinct(m => m.UserId).Select(m => m.UserId).ToList();
            var userList = _IAccountUserSiteService.GetUserListByUserIdList(list1).AppendData as List<Users>;
            if (userPays != null)
            {
                foreach (var item in userPays)
                {
                    if (userList != null)
                    {
                        Users usr = userList.FirstOrDefault(p => p.Id == item.UserId);
                        if (usr != null)
                        {
                            InvestorModel tmp = new InvestorModel()
                            {
                                WaterNum = item.BillNo,
                                UserName = item.UserName,
                                IdNum = item.TranId,
                                RechargeMoney = item.Money,
                                Name = usr.RealName,
                                ConsigneeName = item.AdminName,
                                AddTime = item.DealTime,
                            };
                            lstall.Add(tmp);
                        }
                    }
                }
            }
            // The header set differs from the online export: the account column is labelled as the
            // investor account, IdNum as the bank transaction number, and a reviewer column is
            // added.
            Dictionary<string, string> cols = new Dictionary<string, string>() {
            {"WaterNum","充值流水号"},
            {"UserName","投资人账户"},
            {"IdNum","银行交易号"},
            {"RechargeMoney","充值金额"},
            {"Name","真实姓名"},
            {"ConsigneeName","审核人"},
            {"AddTime","充值时间"}
        };
            ExcelHelper.ExExcel<InvestorModel>(lstall, DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls", cols);
        }
        #endregion

        #region 提现管理

        /// <summary>
        /// 提现管理
        /// </summary>
        /// <returns></returns>
        public ActionResult Withdraw(int id = 1)
        {
            ViewBag.Title = "提现未审核管理";
            ViewBag.Tab = "Withdraw";

            var userwithdraws = _IAccountUserSiteService.GetUserWithdraws(id, 10, "", 0).AppendData as List<UserWithdraw>;

            if (Request.IsAjaxRequest()) return PartialView("_Withdraw", userwithdraws);
            return View(userwithdraws);
        }

        #endregion
    }
}
