/*
 * Handles member-area account actions on the MVC member controller: saving profile data, showing
 * account details, and paging lists of points, received and sent messages, fund-flow records, red
 * packets and projects. The page actions are marked Authorize and only return their view. The POST
 * list actions check authentication themselves and return ReturnUrl content when the user is not
 * logged in. Otherwise they take the user id from the authenticated name, call one service with
 * page and size, and render the rows. MemberInfo writes to three services inside one
 * TransactionScope while holding SequenceLock.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using WellaRen.Common.Application.ProductReceiveAddress;
using WellaRen.Common.Application.ProductReceiveAddress.Dto;
using WellaRen.Common.Application.ProjectTweet;
using WellaRen.Common.Application.UserInfo;
using WellaRen.Common.Application.UserInfo.Dto;
using WellaRen.Common.Application.UserPointLog;
using WellaRen.Common.Application.Users;
using WellaRen.Common.Application.Users.Dto;
using WellaRen.Common.Application.ZCProjects;
using WellaRen.Common.Application.ChangeAssetsLog;
using WellaRen.Common.Application.UserWithdraw;
using WellaRen.Common.Application.UserPay;
using System.Transactions;
using WellaRen.Common.Application.UserRedPacket;
using WellaRen.Common.Application.UserRedPacket.Dto;
namespace WellaRen.Common.Background.Controllers
{
    public partial class MemberController : Controller
    {
        /// <summary>
        /// 会员资料保存修改
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult MemberInfo(InputUserInfo userInfo)
        {
            string qq = Request["qq"];
            string sex = Request["sexRadio"];
            string address = Request["CompanyAddress"];
            int sexValue;
            // If sexRadio is missing or not numeric, TryParse leaves sexValue at 0, and 0 is saved
            // as Sex.
            Int32.TryParse(sex, out sexValue);
            if (User.Identity.IsAuthenticated == false)
            {
                return Json("nologin");
            }
            // The user id is the text before the first '|' in the identity name; int.Parse throws
            // if that part is not an integer.
            int uId = int.Parse(User.Identity.Name.Split('|')[0]);
            // Each "error" return leaves the scope without reaching Complete, so work enlisted in
            // the transaction is rolled back rather than half-saved.
            using (TransactionScope ts = new TransactionScope())
            {
                // Calls in this process that lock the same SequenceLock object run these three
                // writes one at a time.
                lock (SequenceLock)
                {
                    userInfo.UsersId = uId;
                    userInfo.qq = qq;
                    userInfo.CompanyAddress = address;
                    bool result = _userInfoService.UpdateUserInfo(userInfo);
                    if (result == false)
                    {
                        return Json("error");
                    }
                    InputUsers newUser = new InputUsers();
                    newUser.Id = uId;
                    newUser.NickName = userInfo.NickName;
                    newUser.Sex = sexValue;
                    newUser.GainAdress = Request["gainAdress"];
                    newUser.GainTel = Request["gainTel"];
                    newUser.GainCode = Request["gainCode"];
                    newUser.PeopleIntroduce = Request["peopleIntroduce"];
                    // The field list names the six properties set above; newUser's other
                    // properties are left at their defaults.
                    bool result1 = _usersService.UpdateUser(newUser, new List<string>() { "NickName","Sex","GainAdress","GainTel","GainCode","PeopleIntroduce" });
                    if (result1 == false)
                    {
                        return Json("error");
                    }
                    string RealName = Request["RealName"];
                    // A new receive-address row marked IsDefault is inserted on every save. It
                    // reuses the gainAdress and gainTel form values already written to the user,
                    // with RealName as the receiver.
                    InputProductReceiveAddress iPRA = new InputProductReceiveAddress();
                    iPRA.UserId = uId;
                    iPRA.ReceiveName = RealName;
                    iPRA.ReceiveAddress = Request["gainAdress"];
                    iPRA.ReceiveTel = Request["gainTel"];
                    iPRA.IsDefault = true;
                    iPRA.AddTime = DateTime.Now;
                    bool p= _productReceiveAddress.InsertProductReceiveAddress(iPRA);
                    if (p == false)
                    {
                        return Json("error");
                    }
                }
                ts.Complete();
            }
            return Json("ok");
        }

     
        /// <summary>
        /// 我的积分
        /// </summary>
        /// <returns></returns>
        [Authorize]
        public ActionResult Point()
        {
            return View();
        }
        
        /// <summary>
        /// Renders the PointPageList view and puts the total row count from the service's out
        /// parameter in ViewBag.Count for paging.
        /// </summary>
        [HttpPost]
        public ActionResult PointList(int page = 1, int size = 10)
        {
            if (User.Identity.IsAuthenticated == false)
            {
                return Content(ReturnUrl("/Member/Login?ReturnUrl=%2fMember%2fCapitalSubsidiary"));
            }
            int uId = int.Parse(User.Identity.Name.Split('|')[0]);
            int count=0;
            var list = _userpointLogService.GetUserPointLogList(uId,page, size,out count);
            ViewBag.Count = count;
            return View("PointPageList",list);
        }
        #region 收件箱
        /// <summary>
        /// 收件箱
        /// </summary>
        /// <returns></returns>
        [Authorize]
        public ActionResult Inbox()
        {
            return View();
        }


        [HttpPost]
        public ActionResult InboxList(int page,int size)
        {
            if (User.Identity.IsAuthenticated == false)
            {
                return Content(ReturnUrl("/Member/Login?ReturnUrl=%2fMember%2fInbox"));
            }
            int count = 0;
            int uId = int.Parse(User.Identity.Name.Split('|')[0]);
            // Messages received by the current user, paged; count receives the total for
            // ViewBag.Count.
            var list = _projectTweetService.GetMyMessageList(uId, page, size, out count);
            ViewBag.Count = count;
            return View(list);
        }
        #endregion

        #region 发件箱
        /// <summary>
        /// 发件箱
        /// </summary>
        /// <returns></returns>
        [Authorize]
        public ActionResult SendMail()
        {
            return View();
        }


        [HttpPost]
        public ActionResult SendMailList(int page, int size)
        {
            if (User.Identity.IsAuthenticated == false)
            {
                return Content(ReturnUrl("/Member/Login?ReturnUrl=%2fMember%2fSendMail"));
            }
            int count = 0;
            int uId = int.Parse(User.Identity.Name.Split('|')[0]);
            // Same pattern as InboxList, but it lists the messages this user has sent.
            var list = _projectTweetService.GetMySendMessageList(uId, page, size, out count);
            ViewBag.Count = count;
            return View(list);
        }
        #endregion

        #region 账户资料
        /// <summary>
        /// 账户资料
        /// </summary>
        /// <returns></returns>
        [Authorize]
        public ActionResult AccountDetails()
        {
            int userId = int.Parse(User.Identity.Name.Split('|')[0]);
            OutputUser userModel = _usersService.GetUser(userId);
            // The view gets the user record plus this user's withdrawal count and payment count.
            ViewBag.withdrawCount = _userWithdrawService.GetUserWithdrawCountById(userId);
            ViewBag.userPayCount= _userpay.GetUserPayCountById(userId);
            return View(userModel);
        }
        #endregion
     

        #region 资金流水
        /// <summary>
        /// 资金流水
        /// </summary>
        /// <returns></returns>
        [Authorize]
        public ActionResult CapitalSubsidiary()
        {
            return View();
        }


        [HttpPost]
        public ActionResult CapitalSubsidiaryList(int page,int size,int type,string start_time,string end_time)
        {
            if (User.Identity.IsAuthenticated == false)
            {
                return Content(ReturnUrl("/Member/Login?ReturnUrl=%2fMember%2fCapitalSubsidiary"));
            }
            // When no start is given, the range starts at 1970-01-01, which in practice covers all
            // earlier records.
            DateTime start = Convert.ToDateTime("1970-01-01");
            DateTime end = System.DateTime.Now;
            if(!string.IsNullOrEmpty(start_time))
            {
                start = Convert.ToDateTime(start_time);
            }
            if (!string.IsNullOrEmpty(end_time))
            {
                // The end date is stretched to the last second of that day. For example, an
                // end_time of day D becomes D 23:59:59, so records made on day D are included. A
                // string that Convert.ToDateTime cannot parse throws a FormatException.
                end = Convert.ToDateTime(end_time).Date.AddDays(1).AddSeconds(-1);
            }
            int count = 0;
            int id = int.Parse(User.Identity.Name.Split('|')[0]);
            // type passes through unchanged as the service's filter.
            var list = _changeAssetsLogService.GetChangeAssetsLogs(id, page, size, start, end, type, out count);
            ViewBag.Count = count;
            return View(list);
        }
        #endregion

        #region 我的项目
        /// <summary>
        /// 我的项目
        /// </summary>
        /// <returns></returns>
        [Authorize]
        public ActionResult MyProject()
        {
            return View();
        }

        [Authorize]
        public ActionResult MyRedPacket()
        {
            return View();
        }


        [HttpPost]
        public ActionResult MyRedPacketList(int page,int size,int status)
        {
            if (User.Identity.IsAuthenticated == false)
            {
                return Content(ReturnUrl("/Member/Login?ReturnUrl=%2fMember%2fMyProject"));
            }
            int id = int.Parse(User.Identity.Name.Split('|')[0]);
            int count = 0;
            List<OutputUserRedPacket> list=null;
            // status -1 selects all red packets, 40 selects the expiry query, and any other value
            // filters by that status.
            if (status == -1)
            {
                list = _redPacketService.GetUserRedPacket(id, page, size, out count);
            }
            else if (status == 40)
            {
                list = _redPacketService.GetUserRedPacketByExpire(id, page, size, out count);
            }
            else
            {
                list = _redPacketService.GetUserRedPacket(id, status, page, size, out count);
            }
            // Packets that match on IsDeleted, Money, ValidTime and MinInvestmentMoney are merged
            // into the first one seen. counts maps that first packet's Id to the group size. Trace
            // for three matching packets A, B, C: A is added; B finds no entry for A.Id, so 1 + 1
            // = 2; C gives 2 + 1 = 3. A packet with no duplicates has no entry in counts, so a
            // missing key means one.
            Dictionary<int, int> counts = new Dictionary<int, int>();
            List<OutputUserRedPacket> newlist = new List<OutputUserRedPacket>();
            foreach (OutputUserRedPacket item in list)
            {
                bool found = false;
                // newlist only holds packets that differ on the four compared fields, so an item
                // matches at most one entry. The scan costs one pass over newlist per item.
                foreach (OutputUserRedPacket existing in newlist)
                {
                    if (existing.IsDeleted == item.IsDeleted && existing.Money == item.Money && existing.ValidTime == item.ValidTime && existing.MinInvestmentMoney == item.MinInvestmentMoney)
                    {
                        int current;
                        counts[existing.Id] = (counts.TryGetValue(existing.Id, out current) ? current : 1) + 1;
                        found = true;
                    }
                }
                if (!found)
                {
                    newlist.Add(item);
                }
            }
            // Unlike the other lists, ViewBag.count (lowercase) holds the group-size dictionary,
            // not the total row count. The out count from the service is not passed to the view.
            ViewBag.count = counts;
            return View(newlist);
        }

        [HttpPost]
        public ActionResult MyProjectList(int page,int size,int status,bool isCheckStatus=false)
        {
            // The flag goes into ViewBag before the login check, so the view can use it to choose
            // its layout.
            ViewBag.isCheckStatus = isCheckStatus;
            if (User.Identity.IsAuthenticated == false)
            {
                return Content(ReturnUrl("/Member/Login?ReturnUrl=%2fMember%2fMyProject"));
            }

            int count = 0;
            int id = int.Parse(User.Identity.Name.Split('|')[0]);
            // isCheckStatus switches from GetMyProject to GetMyCheckStatusProject. Both take the
            // same id, status, page and size and report the total in ViewBag.Count.
            if (isCheckStatus)
            {
                var checkList = _ZcProjectsService.GetMyCheckStatusProject(id, status, page, size, out count);
                ViewBag.Count = count;
                return View(checkList);
            }
            var list = _ZcProjectsService.GetMyProject(id, status, page, size, out count);
            ViewBag.Count = count;
            return View(list);
        }

        /// <summary>
        /// 我关注的项目
        /// </summary>
        /// <returns></returns>
        [Authorize]
        public ActionResult MyAttentionProject()
        {
            return View();
        }
        #endregion
	}
}
