/*
 * Serves the member-centre pages that list a signed-in member's followed projects, booked projects
 * and bought products, plus an order-detail page and soft deletion of a product order. Each list
 * action takes the user id from the part of the authentication name before the first '|' and asks
 * the application services for records. It then joins each record with its project through
 * GetProjectById and renders a view with the records in the model and a total in ViewBag.Count.
 * Anonymous callers of the POST list actions get content built by ReturnUrl from a login URL
 * carrying the page to return to.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WellaRen.Common.Background.Models;
using WellaRen.Common.Application.ZCProjects.Dto;
using WellaRen.Common.Application.ZCProjects;
using WellaRen.Common.Application.BookProject;
using WellaRen.Common.Application.Bonus;
using WellaRen.Common.Application.BookProductRecord;
using WellaRen.Common.Application.ProductOrders;
using WellaRen.Common.Application.SupportReward;

namespace WellaRen.Common.Background.Controllers
{
    public partial class MemberController : Controller
    {
        /// <summary>
        /// Returns one page of the projects the member follows, filtered by status. isCheckStatus
        /// switches the query from GetMyAttentionProject to GetMyAttentionCheckStatusProject and is
        /// also handed to the view. Paging and the total count are both done by the service.
        /// </summary>
        [HttpPost]
        public ActionResult MyAttentionProjectList(int page, int size, int status, bool isCheckStatus = false)
        {
            if (!User.Identity.IsAuthenticated)
                return Content(ReturnUrl("/Member/Login?ReturnUrl=/Member/MyAttentionProject"));

            int count;
            count = 0;
            // The user id sits before the first '|' of the authentication name; int.Parse throws
            // if that part is not a number.
            int id = int.Parse(User.Identity.Name.Split('|')[0]);

            ViewBag.isCheckStatus = isCheckStatus;

            if (isCheckStatus)
            {
                var Projectss = _ZcProjectsService.GetMyAttentionCheckStatusProject(id, status, page, size, out count);
                ViewBag.Count = count;
                return View(Projectss);
            }
            else
            {
                var Projectss = _ZcProjectsService.GetMyAttentionProject(id, status, page, size, out count);
                ViewBag.Count = count;
                return View(Projectss);
            }
        }





        [Authorize]
        public ActionResult MyFinancingProject()
        {
            return View();
        }



        /// <summary>
        /// Lists the projects the member has booked, pairing each BookProject with its project.
        /// There are three paths. isCheckStatus keeps only projects whose ZhiChouState is 4. Status
        /// 0 uses service-side paging. Any other status loads every booking and keeps those whose
        /// ZhiChouState equals status. Every path also fills ViewData with bonus periods and years.
        /// </summary>
        [HttpPost]
        public ActionResult MyFinancingProjectList(int page, int size, int status, bool isCheckStatus = false)
        {
            if (!User.Identity.IsAuthenticated)
                return Content(ReturnUrl("/Member/Login?ReturnUrl=%2fMember%2fMyFinancingProject"));

            ViewBag.isCheckStatus = isCheckStatus;
            int count;
            count = 0;
            int id = int.Parse(User.Identity.Name.Split('|')[0]);//获取UID

            // Holds only bookings whose project was found; a booking whose project lookup returns
            // null is left out and never shown.
            List<BookProjectAndProject> biaoWaiInformationes = new List<BookProjectAndProject>();
            List<WellaRen.Common.Application.Bonus.Dto.OutputBonus> BonusList = new List<WellaRen.Common.Application.Bonus.Dto.OutputBonus>();


            if (isCheckStatus)
            {
                // Loads every booking of the user without paging, so the state filter can run
                // before the page is cut.
                var bookList = _BookProjectService.GetBookProjectListByUserId(id, false);

                foreach (var book in bookList)
                {
                    BookProjectAndProject biaoWaiInformation = new BookProjectAndProject();

                    biaoWaiInformation.BookProject = book;
                    biaoWaiInformation.Projects = _ZcProjectsService.GetProjectById(book.ProjectId);
                    if (biaoWaiInformation.Projects == null)
                    {

                    }
                    else
                    {
                        biaoWaiInformationes.Add(biaoWaiInformation);
                        // Each found project replaces BonusList, so after the loop it holds the
                        // bonuses of the last booking whose project exists, or stays empty when
                        // none does.
                        BonusList = _bonus.GetBonusByPid(book.ProjectId);
                    }
                }

                var bonusList = BonusList.Distinct(m => m.BonusYear).ToList();

                // periods keeps bonus rows with Id 1 or 2, grouped on Id; year keeps rows grouped
                // on BonusYear, ordered newest first before grouping.
                ViewData["periods"] = BonusList.Where(m => (m.Id == 1 || m.Id == 2)).Distinct(m => m.Id).ToList();
                ViewData["year"] = BonusList.OrderByDescending(m => m.BonusYear).Distinct(m => m.BonusYear).ToList();

                var filterList = biaoWaiInformationes.Where(m => m.Projects.ZhiChouState == 4).ToList();
                // Pages in memory: page 2 with size 10 skips 10 rows and takes rows 10 to 19. Page
                // 0 gives a negative skip, which Skip treats as zero, so it behaves like page 1.
                var BonusListPage = filterList.Skip((page - 1) * size).Take(size).ToList();
                // Count is the filtered total rather than the length of the page returned.
                ViewBag.Count = filterList.Count;
                return View(BonusListPage);

            }
            else
            {
                if (status == 0)
                {

                    // Here the service pages and counts the bookings. count covers everything the
                    // query matched, including bookings later dropped for a missing project, so
                    // the rendered list can be shorter than size.
                    var bookList = _BookProjectService.GetBookProjectListByUserId(id, false, page, size, out count);//根据UID分页查询项目
                    foreach (var book in bookList)
                    {
                        BookProjectAndProject biaoWaiInformation = new BookProjectAndProject();

                        biaoWaiInformation.BookProject = book;
                        biaoWaiInformation.Projects = _ZcProjectsService.GetProjectById(book.ProjectId);
                        if (biaoWaiInformation.Projects == null)
                        {

                        }
                        else
                        {
                            biaoWaiInformationes.Add(biaoWaiInformation);
                            BonusList = _bonus.GetBonusByPid(book.ProjectId);
                        }
                    }

                    var bonusList = BonusList.Distinct(m => m.BonusYear).ToList();

                    ViewData["periods"] = BonusList.Where(m => (m.Id == 1 || m.Id == 2)).Distinct(m => m.Id).ToList();
                    ViewData["year"] = BonusList.OrderByDescending(m => m.BonusYear).Distinct(m => m.BonusYear).ToList();

                    ViewBag.Count = count;
                    return View(biaoWaiInformationes);
                }
                else
                {
                    // Same full load as the isCheckStatus path; only the state used in the filter
                    // below differs.
                    var bookList = _BookProjectService.GetBookProjectListByUserId(id, false);

                    foreach (var book in bookList)
                    {
                        BookProjectAndProject biaoWaiInformation = new BookProjectAndProject();

                        biaoWaiInformation.BookProject = book;
                        biaoWaiInformation.Projects = _ZcProjectsService.GetProjectById(book.ProjectId);
                        if (biaoWaiInformation.Projects == null)
                        {

                        }
                        else
                        {
                            biaoWaiInformationes.Add(biaoWaiInformation);
                            BonusList = _bonus.GetBonusByPid(book.ProjectId);
                        }
                    }

                    var bonusList = BonusList.Distinct(m => m.BonusYear).ToList();

                    ViewData["periods"] = BonusList.Where(m => (m.Id == 1 || m.Id == 2)).Distinct(m => m.Id).ToList();
                    ViewData["year"] = BonusList.OrderByDescending(m => m.BonusYear).Distinct(m => m.BonusYear).ToList();

                    var filterList = biaoWaiInformationes.Where(m => m.Projects.ZhiChouState == status).ToList();
                    var BonusListPage = filterList.Skip((page - 1) * size).Take(size).ToList();
                    ViewBag.Count = filterList.Count;
                    return View(BonusListPage);
                }

            }
        }

        /// <summary>
        /// 我买的产品
        /// </summary>
        /// <returns></returns>
        [Authorize]
        public ActionResult MyFinancingProduct()
        {
            return View();
        }

        /// <summary> 
        /// 我买的产品页面显示
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult MyFinancingProuctList(int page, int size)
        {
            if (!User.Identity.IsAuthenticated)
                return Content(ReturnUrl("/Member/Login?ReturnUrl=%2fMember%2fMyFinancingProduct"));

            int count = 0;
            int id = int.Parse(User.Identity.Name.Split('|')[0]);//获取UID
            List<BookProductAndProject> biaoWaiInformationes = new List<BookProductAndProject>();
            // The service pages and counts the bought-product records. Each record is joined with
            // its project and with the product orders found by the record's Id. Records without a
            // project are dropped, so the list may be shorter than size while ViewBag.Count keeps
            // the service total.
            var bookList = _bookProductRecord.GetBookProductListByUId(id, page, size, out count);//根据UID分页查询项目

            foreach (var book in bookList)
            {
                BookProductAndProject biaoWaiInformation = new BookProductAndProject();
                biaoWaiInformation.BookProjectRecord = book;
                biaoWaiInformation.Projects = _ZcProjectsService.GetProjectById(book.ProjectId);
                biaoWaiInformation.ProductOrders = _productOrders.GetProductOrdersByBookProductId(book.Id);
                if (biaoWaiInformation.Projects == null)
                {

                }
                else
                {
                    biaoWaiInformationes.Add(biaoWaiInformation);
                }
            }
            ViewBag.Count = count;
            return View(biaoWaiInformationes);
        }

        /// <summary>
        /// Soft-deletes a product order and then its book-product record by setting IsDelete,
        /// naming only that field in each update list. A missing or non-numeric orderId or bookId
        /// parses to 0 through TryParse. The record update runs only after the order update
        /// succeeds. Either failure returns the JSON string "error"; success returns "ok".
        /// </summary>
        public ActionResult DeleteOrders()
        {
            string orderId = Request["orderId"];
            int Id = 0;
            int.TryParse(orderId, out Id);

            string bookId = Request["bookId"];
            int bookId2 = 0;
            int.TryParse(bookId, out bookId2);
            WellaRen.Common.Application.ProductOrders.Dto.InputProductOrders Products = null;
            Products = new WellaRen.Common.Application.ProductOrders.Dto.InputProductOrders()
            {
                Id = Id,
                IsDelete = true,

            };
            bool result = _productOrders.UpdateProductOrders(Products, new List<string>() { "IsDelete" });
            if (result == false)
            {
                return Json("error");
            }
            WellaRen.Common.Application.BookProductRecord.Dto.InputBookProductRecord InBookProduct;
            InBookProduct = null;
            InBookProduct = new WellaRen.Common.Application.BookProductRecord.Dto.InputBookProductRecord()
            {
                Id = bookId2,
                IsDelete = true,
            };
            bool result2 = _bookProductRecord.UpdateBookProductRecord(InBookProduct, new List<string>() { "IsDelete" });
            if (result2 == false)
            {
                return Json("error");
            }
            else
            {
                return Json("ok");
            }
        }


        /// <summary>
        /// 跳转除个人详情页面
        /// </summary>
        /// <returns></returns>
        public ActionResult LookDetail(int id)
        {
            if (!User.Identity.IsAuthenticated)
                return Content(ReturnUrl("/Member/Login?ReturnUrl=%2fProduct%2fMyFinancingProduct"));
            else
            {
                int UId = Convert.ToInt32(User.Identity.Name.Split('|')[0]);

                // The order is fetched with both its id and the signed-in user id. When no order
                // comes back, the view gets no ViewData entries. Reward and project details are
                // added only when their own lookups return a record.
                var productOrders = _productOrders.GetProductOrdersById(id, UId);

                if (productOrders != null)
                {
                    ViewData["OrderNo"] = productOrders.OrderNo;
                    ViewData["Invoice"] = productOrders.Invoice;
                    ViewData["remarks"] = productOrders.OrderMark;
                    ViewData["receiveName"] = productOrders.ReceiveName;
                    ViewData["receiveAddress"] = productOrders.ReceiveAddress;
                    ViewData["AmountPay"] = productOrders.SupportMoney;
                    // The reward is found through the order's SupportRewardId. Its SupportMoney
                    // goes into ViewData separately from the order's own SupportMoney, which is
                    // stored as AmountPay.
                    var supportReward = _supportReward.GetSupportRewardByRewardId(productOrders.SupportRewardId);

                    if (supportReward != null)
                    {
                        ViewData["RewardContent"] = supportReward.RewardContent;
                        ViewData["DistributionCost"] = supportReward.DistributionCost;
                        ViewData["SupportMoney"] = supportReward.SupportMoney;
                    }

                    var projects = _ZcProjectsService.GetProjectById(productOrders.ProjectId);

                    if (projects != null)
                    {
                        ViewData["ProjectName"] = projects.ProjectName;
                    }
                }
                return View();
            }
        }


        /// <summary>
        /// 预约的项目
        /// </summary>
        /// <returns></returns>
        [Authorize]
        public ActionResult MyReservationProject()
        {
            return View();
        }

    }
}
