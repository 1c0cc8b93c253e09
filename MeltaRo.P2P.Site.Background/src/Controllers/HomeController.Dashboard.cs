/*
 * Gathers the platform-wide figures for the back-office home dashboard and hands them to the view
 * through ViewData, with no model object. Most calls pass the account-user, ZC or asset-log
 * service a filter predicate and a selector, and get back the matching rows summed by that
 * selector or counted. The figures come in three groups: all-time totals, today's values and
 * yesterday's values, with days told apart by EntityFunctions.DiffDays. Several later values are
 * built from earlier variables, and allCount is reassigned partway, so the order of the statements
 * matters.
 */
using System;
using System.ComponentModel.Composition;
using System.Data.Entity.Core.Objects;
using System.Web;
using System.Web.Mvc;
using Webdiyer.WebControls.Mvc;
using MeltaRo.P2P.Common.MyEnum;
using MeltaRo.P2P.Data.Model.Share;
using MeltaRo.P2P.Data.Model.User;
using MeltaRo.P2P.Data.Model.Zc;
using MeltaRo.P2P.Site.IServices;
using MeltaRo.P2P.Site.Models;

namespace MeltaRo.P2P.Site.Background.Controllers
{
    [Export]
    [Authorize()]
    public partial class HomeController : BaseController
    {
        /// <summary>
        /// Each ViewData key set here is read by name in the view, so renaming a key means changing
        /// the view too.
        /// </summary>
        public ActionResult Index()
        {
            ViewBag.Tab = "Index";
            // A predicate of n => true takes every row, so these are totals over all users,
            // payments and withdrawals.
            var user = _IAccountUserSiteService.GetUserData(n => true, m => m.AvailableMoney);
            var userPay = _IAccountUserSiteService.GetUserPayData(n => true, m => m.Money);
            var userWithdraw = _IAccountUserSiteService.GetUserWithdrawData(n => true, m => m.Money);
            // Only bookings and projects with the given ProjectStatus codes go into these sums.
            var bookproject = _ZCSiteService.GetBookProjectData(n => n.ProjectStatus == 2,m => (int)m.BookMoney);
            var projectGoodSum = _ZCSiteService.GetProjectData(n => n.ProjectStatus == 4, n => (decimal)n.ProjectPreSetMoney);

            // "F2" gives two decimal places, so 1234.5 is shown as 1234.50, using the current
            // culture's decimal separator.
            ViewData["UserBalance"] = user.ToString("F2");
            ViewData["UserWithdraw"] = userWithdraw.ToString("F2");
            ViewData["UserPay"] = userPay.ToString("F2");
            ViewData["BookProject"] = bookproject.ToString("F2");
            ViewData["ProjectGoodSum"] = projectGoodSum.ToString("F2");

            // Only users with CompanyOrSingle set and a StatusNum of 2 are counted.
            var usersCheckCount = _IAccountUserSiteService.GetUserCount(n => (n.CompanyOrSingle != null) && n.StatusNum == 2);
            // Only TotalItemCount is read from the result. If AppendData is not a
            // PagedList<ZCProjects>, the as cast gives null and the count stays 0.
            var projectCheck = _ZCSiteService.GetNoCheckProjectList(1, 1, "");
            var lst = projectCheck.AppendData as PagedList<ZCProjects>;
            var tototlCount = 0;
            if (lst != null)
            {
                tototlCount = lst.TotalItemCount;
            }
            ViewData["UsersCheckCount"] = usersCheckCount;
            ViewData["ProjectCheckCount"] = tototlCount;

            // Follows the same pattern as the project check count above, so a result that is not a
            // paged list shows 0.
            var projectTran = _ZCSiteService.GetManbiaoCheckList(1, 1, "");
            var results = projectTran.AppendData as PagedList<ZCProjects>;
            var tran = 0;
            if (results != null)
            {
                tran = results.TotalItemCount;
            }
            ViewData["ManbiaoCheck"] = tran;

            #region
            var allCount = _IAccountUserSiteService.GetUserCount(n => true);
            // DiffDays(AddDate, Now) == 0 picks rows whose AddDate falls on today's calendar date.
            // Entity Framework turns this into SQL rather than running it in memory.
            var thisUserCount = _IAccountUserSiteService.GetUserCount(n => EntityFunctions.DiffDays(n.AddDate, DateTime.Now) == 0);
            // From here on allCount means users who existed before today. For example, 120 users
            // with 20 added today gives 100.
            allCount = allCount - thisUserCount;
            var allPay = _IAccountUserSiteService.GetUserPayData(n => EntityFunctions.DiffDays(n.AddDate, DateTime.Now) == 0 && n.IsEnbale, n => n.Money);
            var allWithdraw =
                _IAccountUserSiteService.GetUserWithdrawData(
                    n => EntityFunctions.DiffDays(n.AddDate, DateTime.Now) == 0, n => n.Money);

            var thisBook =
                _ZCSiteService.GetBookProjectData(
                    n => EntityFunctions.DiffDays(n.AddTime, DateTime.Now) == 0 && n.ProjectStatus == 2,
                    m => (int)m.BookMoney);
            // The 返款 category selects the cash-back entries in the asset change log.
            var thisCashBack =
                _IChangeAssetsLogSiteService.GetChangeAssetsLogData(
                    n => EntityFunctions.DiffDays(n.AddDate, DateTime.Now) == 0 && n.CategoryNum == (int)ChangeAssetsLogCategoryEnum.返款,
                    n => n.ChageValue);

            ViewData["userCount"] = allCount;
            ViewData["thisUserCount"] = thisUserCount;
            ViewData["thisUserPay"] = allPay.ToString("F2");
            ViewData["thisUserWithdraw"] = allWithdraw.ToString("F2");
            ViewData["thisBookProjectCount"] = bookproject.ToString("F2");
            ViewData["thisBookProject"] = thisBook.ToString("F2");
            // Comparing the text to "0" works as a zero check, so the division below is never
            // reached with a zero divisor.
            if (allCount.ToString() == "0")
            {
                ViewData["thisUserRise"] = 0;
            }
            else
            {
                // The casts to decimal avoid integer division. For example, 20 new users over 100
                // earlier ones gives 20 / 100 * 100, shown as 20.00, where integer division would
                // give 0.
                ViewData["thisUserRise"] = ((decimal)thisUserCount / (decimal)allCount * 100).ToString("F2");
            }

            // Only today's booking sum is checked here, and the rise is today's bookings as a
            // percentage of the all-time status-2 booking sum.
            if (thisBook.ToString() == "0")
            {
                ViewData["thisBookProjectRise"] = 0;
            }
            else
            {
                ViewData["thisBookProjectRise"] = (thisBook / bookproject * 100).ToString("F2");
            }

            ViewData["thisTopCashBack"] = thisCashBack.ToString("F2");


            #region
            // Red packet figures follow the same today and yesterday pattern. These three are
            // whole-table values with no predicate.
            var UserRedPacketOverdueAmount = _IAccountUserSiteService.GetUserRedPacketOverdueAmount();
            var UserRedPacketTotal = _IAccountUserSiteService.GetUserRedPacketTotal();
            var UserRedPacketCurrentLimit = _IAccountUserSiteService.GetUserRedPacketCurrentLimit();
            var thisUserRedPacketCount = _IAccountUserSiteService.GetUserRedPacketCount(n => true);
            var thisAddUserRedPacketCount = _IAccountUserSiteService.GetUserRedPacketCount(n => EntityFunctions.DiffDays(n.AddDate,DateTime.Now) == 0);
            // A packet counts as overdue on a day when its ValidTime falls on that date, is
            // already earlier than now, and its Type is 20.
            var thisAddUserRedPacketOverdue = _IAccountUserSiteService.GetUserRedPacketCount(n => EntityFunctions.DiffDays(n.ValidTime, DateTime.Now) == 0 && (n.ValidTime<DateTime.Now && n.Type ==20));
            var thisHoursOfUseUserRedPacketCount = _IAccountUserSiteService.GetUserRedPacketCount(n => EntityFunctions.DiffDays(n.HoursOfUse, DateTime.Now) == 0);
            var thisRedPacketCurrentAmount=_IAccountUserSiteService.GetUserRedPacketAmount(n => EntityFunctions.DiffDays(n.AddDate, DateTime.Now) == 0);
            // Subtracting today's additions from the total gives the red packet count as it stood
            // before today.
            var lastUserRedPacketCount = thisUserRedPacketCount - thisAddUserRedPacketCount;
            var lastAddUserRedPacketCount = _IAccountUserSiteService.GetUserRedPacketCount(n => EntityFunctions.DiffDays(n.AddDate, DateTime.Now) == 1);
            var lastAddUserRedPacketOverdue = _IAccountUserSiteService.GetUserRedPacketCount(n => EntityFunctions.DiffDays(n.ValidTime, DateTime.Now) == 1 && (n.ValidTime < DateTime.Now && n.Type == 20));
            var lastHoursOfUseUserRedPacketCount = _IAccountUserSiteService.GetUserRedPacketCount(n => EntityFunctions.DiffDays(n.HoursOfUse, DateTime.Now) == 1);
            var lastRedPacketCurrentAmount = _IAccountUserSiteService.GetUserRedPacketAmount(n => EntityFunctions.DiffDays(n.AddDate, DateTime.Now) == 1);

            // These red packet values go into ViewData as they are, without the F2 formatting used
            // for the money figures.
            ViewData["UserRedPacketOverdueAmount"] = UserRedPacketOverdueAmount;
            ViewData["UserRedPacketTotal"] = UserRedPacketTotal;
            ViewData["UserRedPacketCurrentLimit"] = UserRedPacketCurrentLimit;
            ViewData["thisUserRedPacketCount"] = thisUserRedPacketCount;
            ViewData["thisAddUserRedPacketCount"] = thisAddUserRedPacketCount;
            ViewData["thisAddUserRedPacketOverdue"] = thisAddUserRedPacketOverdue;
            ViewData["thisHoursOfUseUserRedPacketCount"] = thisHoursOfUseUserRedPacketCount;
            ViewData["redPacketCurrentAmount"] = thisRedPacketCurrentAmount;
            ViewData["lastUserRedPacketCount"] = lastUserRedPacketCount;
            ViewData["lastAddUserRedPacketCount"] = lastAddUserRedPacketCount;
            ViewData["lastAddUserRedPacketOverdue"] = lastAddUserRedPacketOverdue;
            ViewData["lastHoursOfUseUserRedPacketCount"] = lastHoursOfUseUserRedPacketCount;
            ViewData["lastRedPacketAmount"] = lastRedPacketCurrentAmount;
#endregion

            // DiffDays == 1 selects rows added yesterday.
            var lastUserCount = _IAccountUserSiteService.GetUserCount(n => EntityFunctions.DiffDays(n.AddDate, DateTime.Now) ==1);
            // allCount already leaves out today, so this gives the users who existed before
            // yesterday. For example, 100 minus 15 added yesterday gives 85.
            var lastCountBalance = allCount - lastUserCount;
            // Rebuilds the balance as it stood before today by adding back today's bookings and
            // withdrawals and taking out today's payments. Example: 1000 available, 200 booked,
            // 50 withdrawn and 300 paid today gives 1000 + 200 + 50 - 300 = 950.
            var lastBalance = user + thisBook + allWithdraw - allPay;
            var lastUserPayBalance2=_IAccountUserSiteService.GetUserPayData(n => EntityFunctions.DiffDays(n.AddDate, DateTime.Now) == 1 && n.IsEnbale, n => n.Money);
            var lastUserWithdrawBalance2 =
                _IAccountUserSiteService.GetUserWithdrawData(
                    n => EntityFunctions.DiffDays(n.AddDate, DateTime.Now) == 1, n => n.Money);
            // This is the all-time booking sum without today's bookings. It is declared decimal,
            // so the result is a decimal whatever types the operands have.
            decimal lastBook = bookproject - thisBook;
            decimal lastBook2 = _ZCSiteService.GetBookProjectData(n => EntityFunctions.DiffDays(n.AddTime, DateTime.Now) == 1 && n.ProjectStatus == 2,
                m => (int)m.BookMoney);

            ViewData["lastUserCount"] = lastCountBalance;
            ViewData["lastAddUserCount"] = lastUserCount;
            ViewData["lastUserBalance"] = lastBalance.ToString("F2");
            ViewData["lastUserPay"] = lastUserPayBalance2.ToString("F2");
            ViewData["lastUserWithdraw"] = lastUserWithdrawBalance2.ToString("F2");
            ViewData["lastBookProjectCount"] = lastBook.ToString("F2");
            ViewData["lastBookProject"] = lastBook2.ToString("F2");

            // Both the numerator and the divisor are checked, so a zero on either side shows 0.
            // Otherwise 15 new users over 85 earlier ones shows 17.65.
            if (lastUserCount.ToString() == "0" || lastCountBalance.ToString() == "0")
            {
                ViewData["lastUserRise"] = 0;
            }
            else
            {
                decimal lastUserRise = (decimal)lastUserCount / (decimal)lastCountBalance;
                ViewData["lastUserRise"] = (lastUserRise * 100).ToString("F2");
            }
            // Only yesterday's booking sum is checked before the division.
            if (lastBook2.ToString() == "0")
            {
                ViewData["lastBookProjectRise"] = 0;
            }
            else
            {
                ViewData["lastBookProjectRise"] = (lastBook2 / lastBook * 100).ToString("F2");
            }
            #endregion
            // The business balance is all payments minus all withdrawals, all status-2 bookings
            // and the red packet total. For example, 5000 - 1200 - 2000 - 300 gives 1500.00.
            ViewData["UserBusinessBalance"] = (userPay - userWithdraw - bookproject - UserRedPacketTotal).ToString("F2");
            // No model is passed, so the view gets all of its data from the ViewData entries
            // filled above.
            return View();
        }
    }
}
