/*
 * Serves the member-area actions for reserved projects, login and pay password changes, real-name
 * verification, email and phone binding pages, and recharge history. Each action that needs the
 * user reads the numeric user id from the forms-authentication name, taking the part before the
 * first '|', and passes it to the injected user, bank, booking, project and payment services.
 * Several actions check IsAuthenticated themselves and answer with content built by ReturnUrl for
 * a login path. Others rely on [Authorize]. A successful password change ends the forms-auth login
 * and the session, and a login-password change may then post an SMS through the configured
 * gateway.
 */
namespace WellaRen.Common.Background.Controllers
{
    using WellaRen.Common.Application.Users;
    using WellaRen.Common.Application.Users.Dto;
    using WellaRen.Common.Application.UserPay;
    using WellaRen.Common.Application.UserBank;
    using WellaRen.Common.Application.UserBank.Dto;
    using WellaRen.Common.Application.BandManager;
    using WellaRen.Common.Application.ZCProjects;
    using WellaRen.Common.Application.BookProject;
    using WellaRen.Common.Background.Models;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Security;
    using WellaRen.Common.Test;
    using WellaRen.Common.Application.MessageCore;
    using WellaRen.Common.Application.SMSConfiguration;
    public partial class MemberController : Controller
    {
        /// <summary>
        /// 预约项目查询
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult MyReservationProjectList(int page, int size, int status, bool isCheckStatus = false)
        {
            // An unauthenticated caller gets a login path instead of a list view. Its ReturnUrl
            // query is already URL-encoded to point back at /Member/MyReservationProject.
            if (!User.Identity.IsAuthenticated)
            {
                string url = "/Member/Login?ReturnUrl=%2fMember%2fMyReservationProject";
                return Content(ReturnUrl(url));
            }

            ViewBag.isCheckStatus = isCheckStatus;   //表示筹集成功的预定
            int count = 0;
            // int.Parse throws if the segment before the first '|' is not an integer. A name with
            // no '|' is parsed whole.
            int UserId = int.Parse(User.Identity.Name.Split('|')[0]);
            List<BookProjectAndProject> listall = new List<BookProjectAndProject>();
            // There are three branches. isCheckStatus ignores status and keeps projects whose
            // ZhiChouState is 4. A status of 0 lets the booking service page and count. Any other
            // status loads all bookings and keeps those whose ZhiChouState equals status.
            if (isCheckStatus)
            {
                var ListBookProject = _BookProjectService.GetBookProjectListByUserId(UserId, true);
                foreach (var a in ListBookProject)
                {
                    BookProjectAndProject model = new BookProjectAndProject();
                    model.BookProject = a;
                    model.Projects = _ZcProjectsService.GetProjectById(a.ProjectId);
                    // A booking whose project no longer resolves is dropped, so it never reaches
                    // the view or the filtered count.
                    if (model.Projects == null)
                        continue;
                    listall.Add(model);
                }

                var one = listall.Where(p => p.Projects.ZhiChouState == 4).ToList();
                // Paging happens in memory after filtering. For example, page 3 with size 10 skips
                // 20 and takes items 21–30. A page past the end gives an empty list, while
                // ViewBag.Count still reports the full filtered total.
                var sec = one.Skip((page - 1) * size).Take(size).ToList();

                ViewBag.Count = one.Count;
                return View(sec);
            }

            if (status == 0)
            {
                // Here the service pages and returns the total through count. The null-project
                // skip runs after paging, so a page can hold fewer than size items while
                // ViewBag.Count still includes the skipped bookings.
                var ListBookProject = _BookProjectService.GetBookProjectListByUserId(UserId, true, page, size, out count);
                foreach (var a in ListBookProject)
                {
                    BookProjectAndProject model = new BookProjectAndProject();
                    model.BookProject = a;
                    model.Projects = _ZcProjectsService.GetProjectById(a.ProjectId);
                    if (model.Projects == null)
                        continue;
                    listall.Add(model);
                }
                ViewBag.Count = count;
                return View(listall);
            }
            else
            {
                var ListBookProject = _BookProjectService.GetBookProjectListByUserId(UserId, true);
                foreach (var a in ListBookProject)
                {
                    BookProjectAndProject model = new BookProjectAndProject();
                    model.BookProject = a;
                    model.Projects = _ZcProjectsService.GetProjectById(a.ProjectId);
                    if (model.Projects == null)
                        continue;
                    listall.Add(model);
                }

                // status is compared directly with ZhiChouState, so the caller must send the
                // project's own state values.
                var one = listall.Where(p => p.Projects.ZhiChouState == status).ToList();
                var sec = one.Skip((page - 1) * size).Take(size).ToList();

                ViewBag.Count = one.Count;
                return View(sec);
            }

        }

        [Authorize]//申请保密页面
        public ActionResult Security()
        {
            return View();
        }

        [Authorize]
        public ActionResult ChangePassword()
        {
            return View();
        }
        /// <summary>
        /// 修改登录密码
        /// </summary>
        /// <param name="oldpwd"></param>
        /// <param name="newpwd"></param>
        /// <param name="newpwd2"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult ChangePassword(string oldpwd, string newpwd, string newpwd2)
        {
            if (!User.Identity.IsAuthenticated)
            {
                string url = "/Member/Login";
                return Content(ReturnUrl(url));
            }
            var useridstr = User.Identity.Name;
            int UserId = int.Parse(useridstr.Split('|')[0]);
            // The user is loaded before the change so that its Mobile and NickName are at hand for
            // the SMS sent after sign-out.
            var user = _usersService.GetUserById(UserId);
            // Empty passwords, and a new password shorter than 5 characters, get res -1 before any
            // service call. A new password of exactly 5 characters passes.
            if (string.IsNullOrEmpty(oldpwd) || string.IsNullOrEmpty(newpwd) || newpwd.Length < 5)
            {
                var result = new { res = -1 };
                return Content(result.ToJson());
            }
            // A mismatched confirmation gets the same res -1 with no msg, so the client cannot
            // tell it apart from the length failure.
            if (newpwd != newpwd2)
            {
                var result = new { res = -1 };
                return Content(result.ToJson());
            }
            var message = "";
            // The service takes the old password along with the new one and fills message when it
            // refuses. message is sent back as msg only in the failure branch.
            var isok = _usersService.ChangePassword(int.Parse(User.Identity.Name.Split('|')[0]), oldpwd, newpwd, out message);
            if (isok)
            {
                // After the change, the forms-auth cookie and the session are ended, so the client
                // must log in again with the new password.
                FormsAuthentication.SignOut();
                Session.Clear();
                Session.Abandon();
                var result = new { res = 1 };
                //发送短信

                var messageStruct = _messageCore.GetMessageCoreByTypeIdAndModeId(5, 1);
                // The SMS is sent only when this message template is enabled. If it is not, the
                // JSON result goes out without any sending.
                if (messageStruct.IsEnable)
                {
                    //开启
                    var configstruct = _smsConfig.GetSMSConfigurationById(1);
                    //发送信息
                    string enterpriseId = configstruct.EnterpriseId;
                    string account = configstruct.Account;
                    string password = configstruct.PassWord;
                    string mobile = user.Mobile;
                    string content = messageStruct.Contents;
                    // The template receives the nickname as {0} and the current time as {1}. The
                    // hour is formatted with hh, a 12-hour clock.
                    content = string.Format(content, user.NickName, System.DateTime.Now.ToString("yyyy/MM/dd hh:mm:ss"));
                    content = Html.ParseTags(content);
                    string contents = content;
                    StringBuilder sbStringBuilder = new StringBuilder();
                    // The request body is form-style pairs joined with '&'. It carries
                    // action=send, the credentials from SMS configuration 1, the user's mobile and
                    // the text, and is posted as UTF-8 bytes to the configured Interface address.
                    sbStringBuilder.Append("action=send");
                    sbStringBuilder.Append("&userid=" + enterpriseId);
                    sbStringBuilder.Append("&account=" + account);
                    sbStringBuilder.Append("&password=" + password);
                    sbStringBuilder.Append("&mobile=" + mobile);
                    sbStringBuilder.Append("&content=" + contents);
                    byte[] bytes = System.Text.Encoding.GetEncoding("UTF-8").GetBytes(sbStringBuilder.ToString());
                    string Interface = configstruct.Interface;
                    string result2 = SMS.doPostRequest(Interface, bytes);
                    var xmlResult = result2;
                    System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                    // The gateway reply is parsed as XML. LoadXml throws on a reply that is not
                    // well-formed, and by then the password has already been changed and the
                    // session ended.
                    doc.LoadXml(xmlResult);
                    System.Xml.XmlNodeList nodes = doc.GetElementsByTagName("message");
                }

                return Content(result.ToJson());
            }
            else
            {
                var result = new { res = -1, msg = message };
                return Content(result.ToJson());
            }
        }

        /// <summary>
        /// 修改支付密码
        /// </summary>
        /// <returns></returns>
        [Authorize]
        public ActionResult ChangePayPassword()
        {
            return View();
        }
        /// <summary>
        /// 修改支付密码
        /// </summary>
        /// <param name="oldpwd"></param>
        /// <param name="newpwd"></param>
        /// <param name="newpwd2"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult ChangePayPassword(string oldpwd, string newpwd, string newpwd2)
        {
            if (!User.Identity.IsAuthenticated)
            {
                string url = "/Member/Login";
                return Content(ReturnUrl(url));
            }
            // The same rules apply as for the login password: non-empty values, at least 5
            // characters for the new one, and a matching confirmation. Each failure gives res -1
            // with no msg.
            if (string.IsNullOrEmpty(oldpwd) || string.IsNullOrEmpty(newpwd) || newpwd.Length < 5)
            {
                var result = new { res = -1 };
                return Content(result.ToJson());
            }
            if (newpwd != newpwd2)
            {
                var result = new { res = -1 };
                return Content(result.ToJson());
            }
            var message = "";
            // The id is read from the same segment, this time with Convert.ToInt32. The service
            // takes the old pay password with the new one and reports a refusal through message.
            bool isok = _usersService.ChangePayPassword(Convert.ToInt32(User.Identity.Name.Split('|')[0]), oldpwd, newpwd, out message);
            if (isok)
            {
                var result = new { res = 1 };
                // A pay-password change also signs the user out and abandons the session. No SMS
                // is sent on this path.
                FormsAuthentication.SignOut();
                Session.Clear();
                Session.Abandon();
                return Content(result.ToJson());
            }
            else
            {
                var result = new { res = -1, msg = message };
                return Content(result.ToJson());
            }
        }

        /// <summary>
        /// 会员主页
        /// </summary>
        /// <returns></returns>
        public ActionResult AuthManager()
        {
            if (!User.Identity.IsAuthenticated)
            {
                string url = "/Member/Login";
                return Content(ReturnUrl(url));
            }
            else
            {
                //UserId
                int UserId = int.Parse(User.Identity.Name.Split('|')[0]);
                // The member home page combines the user model with the user's bank record and the
                // full bank list for the view.
                var user = _usersService.GetUser(UserId);
                var bank = _userBankService.GetUserBank(UserId);
                // The view always receives a non-null myBank. When there is no bank record, it
                // gets an InputAndOutputUserBank whose BankNum is "0".
                if (bank == null)
                {
                    var p = new InputAndOutputUserBank { BankNum = "0" };
                    ViewBag.myBank = p;

                }
                else
                {
                    ViewBag.myBank = bank;
                }
                var bankList = _bandManagerService.GatAllBankList();
                ViewBag.bankList = bankList;
                return View(user);
            }

        }

        /// <summary>
        /// 实名认证页面
        /// </summary>
        /// <returns></returns>
        [Authorize]
        public ActionResult RealName()
        {
            // [Authorize] ensures an identity here, so the id is parsed without an IsAuthenticated
            // check. The user is passed to the view even when null.
            int UserId = int.Parse(User.Identity.Name.Split('|')[0]);
            var user = _usersService.GetUser(UserId);
            return View(user);
        }

        /// <summary>
        /// 实名认证
        /// </summary>
        /// <returns></returns>
        [Authorize]
        [HttpPost]
        public ActionResult ToSetAndRealName()
        {
            if (!User.Identity.IsAuthenticated)
            {
                return Json("login");
            }

            int UserId = int.Parse(User.Identity.Name.Split('|')[0]);
            var user = _usersService.GetUser(UserId);
            if (user == null)
            {
                return Json("error");
            }
            // These four form values are read by key. The two image values come from hidden fields
            // holding the ID card front and back.
            string RealName = Request["realName"];
            string IdNum = Request["IdNum"];
            string FileImg = Request["filePicHidden"];//身份证正面
            string ImgHiden = Request["fileImgHidden"];//身份证反面
            var inputUser = new InputUsers();
            // Only the real name is checked for emptiness. IdNum and both image values are stored
            // as sent.
            if (RealName.Length == 0)
            {
                return Json("realname");
            }
            inputUser.Id = user.Id;
            inputUser.RealName = RealName;
            inputUser.IDNum = IdNum;
            inputUser.IDImg = FileImg;
            inputUser.IDImgReverse = ImgHiden;
            // Every submission sets CompanyOrSingle to 1 and Status to 2, whatever they held
            // before.
            inputUser.CompanyOrSingle = 1;
            inputUser.Status = 2;
            // The list names the six columns set above. The update's boolean result decides
            // between "ok" and "error".
            var b = _usersService.UpdateUser(inputUser, new List<string> { "IDNum", "CompanyOrSingle", "IDImg", "IDImgReverse", "Status", "RealName" });
            if (!b)
            {
                return Json("error");
            }
            return Json("ok");
        }


        /// <summary>
        /// 邮箱绑定
        /// </summary>
        /// <returns></returns>
        [Authorize]
        public ActionResult EmailAuthentication()
        {
            int UserId = int.Parse(User.Identity.Name.Split('|')[0]);
            var user = _usersService.GetUser(UserId);
            if (user != null)
            {
                // ViewBag.Email is set only when the user exists, so the view must handle its
                // absence. It carries the IsEmail value, not an address.
                ViewBag.Email = user.IsEmail;

            }
            return View();
        }

        /// <summary>
        /// 绑定手机
        /// </summary>
        /// <returns></returns>
        [Authorize]
        public ActionResult PhoneAuthentication()
        {
            int UserId = int.Parse(User.Identity.Name.Split('|')[0]);
            var user = _usersService.GetUser(UserId);
            if (user != null)
            {
                // ViewBag.Tel is set only for an existing user and holds the mobile number as
                // stored.
                ViewBag.Tel = user.Mobile;
            }
            return View();
        }

        /// <summary>
        /// 充值
        /// </summary>
        /// <returns></returns>
        [Authorize]
        public ActionResult Recharge()
        {
            if (!User.Identity.IsAuthenticated)
            {
                string url = "/Member/Login?ReturnUrl=%2fMember%2fRecharge";
                return RedirectToAction(url);
            }
            else
            {
                int UserId = int.Parse(User.Identity.Name.Split('|')[0]);
                // The real name is looked up only for a positive id, and the result of GetUserById
                // is dereferenced directly.
                if (UserId > 0)
                {
                    var userOne = _usersService.GetUserById(UserId);
                    string realName = userOne.RealName;
                    ViewBag.RealName = realName;
                }
            }
            return View();
        }
        /// <summary>
        /// 充值记录
        /// </summary>
        /// <returns></returns>
        [Authorize]
        public ActionResult RechargeRecord()
        {
            return View();
        }

        [HttpPost]
        public ActionResult RechargeRecordList(int page, int size, string start_time, string end_time)
        {
            if (!User.Identity.IsAuthenticated)
            {
                string url = "/Member/Login?ReturnUrl=%2fMember%2fRechargeRecord";
                return Content(ReturnUrl(url));
            }
            //取当前时间的开头时间：开始时间的00:00:00  或 1970-01-01 00:00:00
            DateTime sDate = Convert.ToDateTime("1970-01-01");
            //取当前时间的结尾时间：结束时间的 23:59:59  或者 取当前时间
            DateTime eDate = System.DateTime.Now;
            //检测是否满足取开头时间和结尾时间
            if (!string.IsNullOrEmpty(start_time))
            {
                // With no start_time, the range starts at the fixed 1970 value set above. A given
                // start_time is used at its own parsed time of day.
                sDate = Convert.ToDateTime(start_time);
            }
            if (!string.IsNullOrEmpty(end_time))
            {
                // end_time is widened to the last second of its day: its midnight plus one day
                // minus one second gives 23:59:59, so records on the end day are included. With no
                // end_time, the range ends at the current time.
                eDate = Convert.ToDateTime(end_time).Date.AddDays(1).AddSeconds(-1);
            }
            int count = 0;

            int UserId = int.Parse(User.Identity.Name.Split('|')[0]);
            // The pay service returns one page of this user's records between sDate and eDate, and
            // the total through count for the pager.
            var userpays = _payService.GetUserPay(UserId, page, size, sDate, eDate, out count);
            ViewBag.Count = count;
            return View(userpays);
        }
    }
}
