/*
 * Admin pages for one partial controller: a user's full detail view, front-site settings, the app
 * home carousel list, and notices sent after a withdrawal is handled. LookUserDetails gathers a
 * user with three separately paged grids (top-ups, withdrawals, bookings); an Ajax request with a
 * grid's page index returns only that grid's partial view. The carousel POST action first applies
 * any batch delete or activate request to the posted ids, then reloads the list so the page shows
 * the change. The two private CommonGetMessageCoreList overloads fill message templates from
 * withdrawal data and send them by SMS, email or in-site notice, depending on each template's
 * mode.
 */
using System.IO.Compression;
using System.Web;
using System.Web.Mvc;
using System.Xml.Serialization;
using Newtonsoft.Json;
using PushProduct;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Configuration;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Caching;
using System.Web.Compilation;
using System.Web.Security;

using Webdiyer.WebControls.Mvc;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.Model;
using MeltaRo.P2P.Data.Model.Message;
using MeltaRo.P2P.Data.Model.MoneyWorshipping;
using MeltaRo.P2P.Data.Model.Settings;
using MeltaRo.P2P.Data.Model.Settings.Message;
using MeltaRo.P2P.Data.Model.SystemMgt;
using MeltaRo.P2P.Data.Model.TalkToHim;
using MeltaRo.P2P.Data.Model.UIs;
using MeltaRo.P2P.Data.Model.User;
using MeltaRo.P2P.Data.Model.Zc;
using MeltaRo.P2P.Site.IServices;
using MeltaRo.P2P.Site.Models;
using MeltaRo.P2P.Site.Models.Background;
using ServiceResult = MeltaRo.P2P.Common.OperationResult;

namespace MeltaRo.P2P.Site.Background.Controllers
{
    [Authorize]
    [Export]
    public partial class HomeController : BaseController
    {
        /// <summary>
        /// 是否调试
        /// </summary>
        private static bool _IsDebug = ConfigurationManager.AppSettings["IsDebug"].ToBoolean(false);


        #region 查看用户详情
        /// <summary>
        /// 查看用户详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult LookUserDetails(int pageSize = 10, int id = 1, int payPageIndex = -1, int withdrawPageIndex = -1, int bookPageIndex = -1)
        {
            ViewBag.Title = "用户所有信息";
            ViewBag.Tab = "LookUserDetails";
            //用户
            ServiceResult res = _IAccountUserSiteService.GetUserItemById(id);
            Users users = res.AppendData as Users;
            //充值记录
            res = _IAccountUserSiteService.GetUserPayList(payPageIndex, 5,id);
            PagedList<UserPay> tempUserChargeList = res.AppendData as PagedList<UserPay>;
            //提现记录
            res = _IAccountUserSiteService.GetUserWithdrawsListByUserId(withdrawPageIndex, 5, id);
            PagedList<UserWithdraw> tempUserWithdrawList = res.AppendData as PagedList<UserWithdraw>;
            //派单记录
            res = _IBookProjectSiteService.GetUserBookProjectById(id,bookPageIndex, 5);
            PagedList<BookProject> tempBookProject = res.AppendData as PagedList<BookProject>;
            List<SubscriptionMode> book = new List<SubscriptionMode>();

            // When the booking lookup gives no PagedList, the loop is skipped and the booking grid
            // stays empty.
            if (tempBookProject != null)
            {
                foreach (var project in tempBookProject)
                {
                    SubscriptionMode item = new SubscriptionMode();
                    // BookNum, AddTime, UserId, ProjectId and BookMoney are read with .Value, so
                    // each booking must have them set; a null one throws
                    // InvalidOperationException.
                    item.Num = project.BookNum.Value;
                    item.SubscriptionTime = project.AddTime.Value;
                    // Each booking row costs a user lookup, a project lookup and a red-packet
                    // total. A 5-row page therefore makes 15 extra service calls.
                    ServiceResult userServices = _IAccountUserSiteService.GetUserItemById(project.UserId.Value);
                    Users user = userServices.AppendData as Users;
                    ServiceResult projectServices = _ZCSiteService.GetProjectItemById(project.ProjectId.Value);
                    ZCProjects project1 = projectServices.AppendData as ZCProjects;
                    // user and project1 must be found. A null from either lookup throws
                    // NullReferenceException here or on the next line.
                    item.User = user.Name;
                    item.ProductName = project1.ProjectName;
                    item.Money = project.BookMoney.Value;
                    //获取当前订单的红包
                    item.RedPacketMoney =
                        _IAccountUserSiteService.GetUserRedPacketTotal(
                        n => n.BookProjectId == project.Id
                        && n.Type == (int)BonusTypeEnum.SubscriptionReturnBonus);
                    book.Add(item);
                }
            }

            // Built outside the null check, so a null tempBookProject gives a total count of 0.
            // The list holds only the current page's items, and the total count
            // sets the pager's page count. For example, 23 bookings at 5 per page give 5 pages.
            PagedList<SubscriptionMode> pageBook = new PagedList<SubscriptionMode>(book,
                bookPageIndex, 5, tempBookProject == null ? 0 : tempBookProject.TotalItemCount);

            UserAllInfo result = new UserAllInfo()
            {
                Users = users,
                UserPayList = tempUserChargeList,
                UserWithdrawList = tempUserWithdrawList,
                BookProjectList = pageBook
            };

            // Loads page 1 with a page size of 100000 and an empty filter, so in effect every
            // project is handed to the view.
            ViewBag.ProjectList = _ZCSiteService.GetProjectList(1, 100000, "").AppendData as List<ZCProjects>;
            // result.Users comes from the first lookup and must be non-null, or this line throws.
            ViewBag.userName = result.Users.Name;

            // Checks run in a fixed order: pay, then withdraw, then booking. If several indexes
            // are set, the pay grid wins. An Ajax call with all three at -1 falls through to the
            // full view.
            if (Request.IsAjaxRequest())
            {
                if (payPageIndex != -1)
                {
                    return PartialView("_LookUserDetails", result.UserPayList);
                }
                else if (withdrawPageIndex != -1)
                {
                    return PartialView("_LookUserDetails_UserWithdraw", result.UserWithdrawList);
                }
                else if (bookPageIndex != -1)
                {
                    return PartialView("_LookUserDetails_BookProject", result.BookProjectList);
                }
            }
            return View(result);
        }

        #region UserAllInfo
        /// <summary>
        /// View model that carries the user and the three paged grids into the LookUserDetails
        /// view.
        /// </summary>
        public class UserAllInfo
        {
            public Users Users { get; set; }
            public PagedList<UserPay> UserPayList { get; set; }
            public PagedList<UserWithdraw> UserWithdrawList { get; set; }

            public PagedList<SubscriptionMode> BookProjectList { get; set; }
        }
        #endregion
        #endregion

        #region 首页配置
        /// <summary>
        /// 前台页面设置
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult SetWebInfoPage(int id=1)
        {
            ViewBag.Title = "设置前台页面基本信息";
            ViewBag.Tab = "SetWebInfoPage";
            // The settings list is passed to the view as the service returns it, and may be null.
            List<SetWebInfo> list = _ISettingSiteService.GetSetWebInfoList().AppendData as List<SetWebInfo>;

            if (Request.IsAjaxRequest())
                return PartialView("_SetWebInfoPage", list);
            else
                return View(list);
        }

        public ActionResult SetWebInfoPartial(int id=0)
        {
            List<SetWebInfo> list = _ISettingSiteService.GetSetWebInfoList().AppendData as List<SetWebInfo>;
            // Only the first settings record is used. A non-null but empty list makes list[0]
            // throw ArgumentOutOfRangeException.
            if (list != null)
            {
                return PartialView(list[0]);
            }

            return PartialView();
        }

        /// <summary>
        /// 保存基本信息设置
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult SaveSetWebInfo(SetWebInfo m)
        {
            // The client gets the JSON string "ok" on success and "no" for any other result type.
            OperationResult result = _ISettingSiteService.UpdateSetWebInfo(m);
            if (result.ResultType == OperationResultType.Success)
            {
                return Json("ok");
            }

            return Json("no");
        }

        /// <summary>
        /// App首页轮播图
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Authorize]
        public ActionResult AppHomeImage(int id = 1)
        {
            ViewBag.Title = "App首页轮播列表";
            ViewBag.Tab = "AppHomeImage";
            // The GET view always shows 10 items per page with no name filter; id is the page
            // number.
            List<AppHomeImages> list = _IUISiteService.GetAppHomeImages(id, 10, "").AppendData as List<AppHomeImages>;

            if (Request.IsAjaxRequest())
                return PartialView("_AppHomeImage", list);

            return View(list);
        }

        /// <summary>
        /// 查询，删除ajax
        /// </summary>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult AppHomeImage(int pageSize = 10,int Place=-1,int type = 0,string name = "", int id = 1,string ids="",int pageIndex=1)
        {
            ViewBag.Title = "轮播图列表";
            ViewBag.Tab = "AppHomeImage";

            // pageIndex takes over only when it is larger than id. For example, id=1 with
            // pageIndex=3 shows page 3, while id=4 with pageIndex=1 stays on page 4.
            if (pageIndex > id)
            {
                id = pageIndex;
            }
            if (!string.IsNullOrEmpty(ids)) // 批量删除多选框
            {
                // Entries that do not parse as integers are dropped silently. For example, "3,x,7"
                // gives [3,7] and uses the list overload, while "5" alone uses the single-id
                // overload.
                string[] idsArray = ids.Split(',');
                List<int> iList = new List<int>();
                foreach (string item in idsArray)
                {
                    int p;
                    if (Int32.TryParse(item, out p))
                        iList.Add(p);
                }

                // type 0 deletes the selected images. Any other type activates them, passing true.
                if (type == 0)
                {
                    if (iList.Count() > 1)
                        _IUISiteService.DeleteAppHomeImage(iList);
                    else if (iList.Count() == 1)
                        _IUISiteService.DeleteAppHomeImage(iList[0]);
                }
                else
                {
                    if (iList.Count() > 1)
                        _IUISiteService.AppHomeImageActivate(iList, true);
                    else if (iList.Count() == 1)
                        _IUISiteService.AppHomeImageActivate(iList[0], true);
                }
            }//if
            List<AppHomeImages> list=null;
            // Place -1 means no placement filter. Any other value calls the overload that also
            // filters by Place.
            if (Place == -1)
            {
                list = _IUISiteService.GetAppHomeImages(id, pageSize, name).AppendData as List<AppHomeImages>;
            }
            else
            {
                list = _IUISiteService.GetAppHomeImages(id, pageSize, name, Place).AppendData as List<AppHomeImages>;
            }

            if (Request.IsAjaxRequest())
                return PartialView("_AppHomeImage", list);

            return View(list);
        }
        #endregion

        #region 提现处理之后发送短信，邮箱，站内通知
        /// <summary>
        /// 提现处理之后发送短信，邮箱，站内通知
        /// </summary>
        /// <param name="msgCoreList"></param>
        /// <param name="user"></param>
        /// <param name="userWithdraw"></param>
        /// <param name="reason"></param>
        private void CommonGetMessageCoreList(List<MessageCore> msgCoreList, Users user,UserWithdraw userWithdraw,string reason)
        {
            // A null template list sends nothing. contens is overwritten for each template.
            if (msgCoreList != null)
            {
                string contens = "";
                foreach (MessageCore item in msgCoreList)
                {
                    // Only templates whose IsEnable converts to true are sent.
                    if (Convert.ToBoolean(item.IsEnable))
                    {
                        // ModeId 1 is SMS, 2 is email and 3 is an in-site notice. Any other mode
                        // is ignored.
                        switch (item.ModeId)
                        {
                            case 1://短信
                                //用户手机号
                                //短信/消息内容
                                contens = item.Contents.Replace("{0}", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")).Replace("{1}", userWithdraw.WaterNum).Replace("{2}", reason);
                                SMS.CommonSmsSend(user.Mobile, contens);
                                break;
                            case 2://邮箱
                                // The email settings are read by id 1 for each email template. If
                                // none are found, the email is skipped with no error.
                                EmailConfiguration email = _IMessageSiteService.GetEmailConfigurationById(1).AppendData as EmailConfiguration;
                                if (email != null)
                                {
                                    EmailHelper.EmailSend(email.SMTPService,
                                        email.EmailAccount,
                                        email.EmailPassWord,
                                        email.EmailNikeName,
                                        user.Email,
                                        item.Theme,
                                        item.Contents.Replace("{0}", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")).Replace("{1}", userWithdraw.WaterNum).Replace("{2}", reason));
                                }
                                break;
                            case 3://站内通知
                                //要添加的通知记录
                                ProjectTweet tweetEntity = new ProjectTweet()
                                {
                                    AddTime = DateTime.Now,
                                    FromUserId = 0,// 发送人id
                                    FromUserName = "系统消息",
                                    ToUserId = user.Id,
                                    ToUserName = user.RealName,
                                    SendTime = DateTime.Now,
                                    IsRead = false,
                                    SendContent = item.Contents.Replace("{0}", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")).Replace("{1}", userWithdraw.WaterNum).Replace("{2}", reason)
                                };

                                _IAccountUserSiteService.AddProjectTweet(tweetEntity, true);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 提现处理之后发送站内通知
        /// </summary>
        /// <param name="msgCoreList"></param>
        /// <param name="user"></param>
        /// <param name="userWithdraw"></param>
        private void CommonGetMessageCoreList(List<MessageCore> msgCoreList, Users user, UserWithdraw userWithdraw)
        {
            // This overload sends only in-site notices (mode 3). Enabled SMS and email templates
            // are skipped.
            if (msgCoreList != null)
            {
                foreach (MessageCore item in msgCoreList)
                {
                    if (Convert.ToBoolean(item.IsEnable))
                    {
                        switch (item.ModeId)
                        {
                            case 3://站内通知
                                //要添加的通知记录
                                ProjectTweet tweetEntity = new ProjectTweet()
                                {
                                    AddTime = DateTime.Now,
                                    FromUserId = 0,// 发送人id
                                    FromUserName = "系统消息",
                                    ToUserId = user.Id,
                                    ToUserName = user.RealName,
                                    SendTime = DateTime.Now,
                                    IsRead = false,
                                    SendContent = item.Contents.Replace("{0}", userWithdraw.DealTime.ToString("yyyy-MM-dd HH:mm:ss")).Replace("{1}", userWithdraw.WaterNum)
                                };
                                // {2} is filled after the entity is built. An empty or null
                                // DealInfo is replaced by the fallback text "其他原因".
                                tweetEntity.SendContent = tweetEntity.SendContent.Replace("{2}", string.IsNullOrEmpty(userWithdraw.DealInfo) ? "其他原因" : userWithdraw.DealInfo);
                                
                                _IAccountUserSiteService.AddProjectTweet(tweetEntity, true);

                                break;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
