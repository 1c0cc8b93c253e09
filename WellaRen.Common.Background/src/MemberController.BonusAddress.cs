/*
 * Handles member-area requests: password reset by a mailed or texted code, account checks, in-site
 * messages, withdrawals, bank-card binding, bonus and sales pages, project ratings and
 * delivery-address management. The two send-code actions put a code and the target user's id into
 * Session["EmailCode"] and Session["EmailCodeUserId"]. UpdatePwd then checks both of these, and
 * AddUserBankNew checks the code when editing a card, so a send-code call must come first in the
 * same session. Most actions take the member id from the text before the first '|' of
 * User.Identity.Name. Results go back as short fixed strings in JSON or plain content, and the
 * client branches on them.
 */
using Autofac;
using WellaRen.Common.Application.BonusDetail;
using WellaRen.Common.Application.Bonus;
using WellaRen.Common.Application.Bonus.Dto;
using WellaRen.Common.Application.ChangeAssetsLog;
using WellaRen.Common.Application.EmailConfiguration;
using WellaRen.Common.Application.FinancialStatement;
using WellaRen.Common.Application.MessageCore;
using WellaRen.Common.Application.ProductReceiveAddress;
using WellaRen.Common.Application.ProductReceiveAddress.Dto;
using WellaRen.Common.Application.ProjectStar;
using WellaRen.Common.Application.ProjectStar.Dto;
using WellaRen.Common.Application.ProjectTweet;
using WellaRen.Common.Application.ProjectTweet.Dto;
using WellaRen.Common.Application.Sales;
using WellaRen.Common.Application.SendSms;
using WellaRen.Common.Application.SendSms.Dto;
using WellaRen.Common.Application.SMSConfiguration;
using WellaRen.Common.Application.UserBank;
using WellaRen.Common.Application.UserBank.Dto;
using WellaRen.Common.Application.UserWithdraw;
using WellaRen.Common.Application.UserWithdraw.Dto;
using WellaRen.Common.Application.Users;
using WellaRen.Common.Application.Users.Dto;
using WellaRen.Common.Test;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Web;
using System.Web.Mvc;

namespace WellaRen.Common.Background.Controllers
{
    public partial class MemberController : Controller
    {
        /// <summary>
        /// 发送邮件验证
        /// </summary>
        /// <returns></returns>
        public ActionResult EmailPwdValidate()
        {
            // Request[...] looks in the query string, the form and other request collections, so
            // these values may come from either a GET or a POST.
            string emailAddress = Request["email"];
            string userName = Request["name"];
            OutputUser userModel = _usersService.GetUser(userName); 
            if (!Validator.IsEmail(emailAddress))
            {
                return Json("noemail");
            }
            else if (userModel == null || !string.Equals(emailAddress, userModel.Email, StringComparison.OrdinalIgnoreCase))
            {
                return Json("noemail");
            }
            else
            {
                // The template's IsEnable flag decides whether a mail is sent and a code is
                // stored. The action returns "ok" either way, so a disabled template still gives
                // "ok" with no session code.
                var objMessageCoreModel = _messageCore.GetMessageCoreByTypeIdAndModeId(4, 2);
                // The sender account, password, display name and SMTP host all come from the email
                // configuration record with id 1.
                var objEmailModel = _emailConfig.GetEmailConfigurationById(1);
                string radomCode = RandomHelper.GetRandomCode();
                if (objMessageCoreModel.IsEnable)
                {
                    // The code and user id are stored together so that UpdatePwd can refuse a code
                    // that was issued for a different account. Session.Timeout is in minutes, so
                    // the session and its code expire after one idle minute.
                    Session["EmailCode"] = radomCode;
                    Session["EmailCodeUserId"] = userModel.Id;
                    Session.Timeout = 1;
                    string account = objEmailModel.EmailAccount;
                    string pwd = objEmailModel.EmailPassWord;
                    string to = emailAddress;
                    string nickName = objEmailModel.EmailNikeName;
                    string body = objMessageCoreModel.Contents;
                    // The template is a composite format string: {0} receives the nickname and {1}
                    // the code. For example "Hello {0}, your code is {1}" with nickname Tom
                    // becomes "Hello Tom, your code is " followed by the code. A template that
                    // uses {2} or higher throws FormatException.
                    body = string.Format(body, userModel.NickName, radomCode);
                    string subject = objMessageCoreModel.Theme;
                    MailMessage mail = new MailMessage();
                    MailAddress from = new MailAddress(objEmailModel.EmailAccount, nickName);
                    mail.From = from;
                    mail.To.Add(to);
                    mail.Subject = subject;
                    mail.Body = body;
                    // SmtpClient uses the configured host on its default port. Send blocks, and an
                    // SMTP failure throws out of the action instead of returning a JSON value.
                    SmtpClient client = new SmtpClient(objEmailModel.SMTPService);
                    NetworkCredential credential = new NetworkCredential(account, pwd);
                    client.Credentials = credential;
                    client.Send(mail); //发送邮件
                }
                return Json("ok");
            }
        }
        /// <summary>
        /// 发送短信验证
        /// </summary>
        /// <returns></returns>
        public ActionResult PhonePwdValidate()
        {
            // Unlike the email path, only the user's existence is checked. The text goes to the
            // mobile number stored on the account, never to a number from the request.
            string userName = Request["name"];
            OutputUser userModel = _usersService.GetUser(userName);
            if (userModel == null) return Json("nouser");
            var objMessageCoreModel = _messageCore.GetMessageCoreByTypeIdAndModeId(4, 1);
            string radomCode = RandomHelper.GetRandomCode();
            if (objMessageCoreModel.IsEnable)
            {
                // SMS gateway settings (enterprise id, account, password, endpoint URL) come from
                // SMS configuration record 1.
                var objSmsModel = _smsConfig.GetSMSConfigurationById(1);
                // This uses the same session keys as the email path, so whichever code was sent
                // last replaces the other. UpdatePwd cannot tell which channel produced it.
                Session["EmailCode"] = radomCode;
                Session["EmailCodeUserId"] = userModel.Id;
                Session.Timeout = 1;
                string userId = objSmsModel.EnterpriseId;
                string account = objSmsModel.Account;
                string pwd = objSmsModel.PassWord;
                string mobile = userModel.Mobile;
                string sendContent = objMessageCoreModel.Contents;
                // The same {0} nickname / {1} code placeholders as the email template apply. The
                // result then goes through Html.ParseTags before it is placed in the request body.
                sendContent = string.Format(sendContent, userModel.NickName, radomCode);
                sendContent = Html.ParseTags(sendContent);
                string content = sendContent;
                StringBuilder sb = new StringBuilder();
                // The body is an action=send form string carrying the enterprise id, account,
                // password, mobile and content. It is encoded as UTF-8 bytes and posted to the
                // configured Interface URL.
                sb.Append("action=send&userid=" + userId + "&account=" + account + "&password=" + pwd + "&mobile=" + mobile + "&content=" + content);
                System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("UTF-8"); //字符编码转成utf-8
                byte[] postData = encoding.GetBytes(sb.ToString());
                string result = SMS.doPostRequest(objSmsModel.Interface, postData); // 返回短信内容
                string returnstr = result; // 发送之后的返回结果，xml格式数据。
                // 短信接口发送返回解析xml格式
                System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
                // With a null XmlResolver, no external DTDs or entities are fetched while the
                // gateway reply is loaded. LoadXml throws XmlException if the reply is not
                // well-formed XML.
                xmldoc.XmlResolver = null;
                xmldoc.LoadXml(returnstr);
                System.Xml.XmlNodeList xmlnode = xmldoc.GetElementsByTagName("message");
                // Each send is logged through _sendSms with the code, mobile, client IP, referrer,
                // page URL and session id. Platform is set to 1.
                InputSendSms sendSmsModel = new InputSendSms();
                sendSmsModel.AddTime = DateTime.Now;
                sendSmsModel.Code = radomCode;
                sendSmsModel.Mobile = mobile;
                sendSmsModel.Ip = IPHelp.ClientIP;
                sendSmsModel.Platform = 1;
                // This needs a Referer header. Without one, UrlReferrer is null and this line
                // throws.
                sendSmsModel.Referer = Request.UrlReferrer.Authority + "|" + Request.UrlReferrer.DnsSafeHost;
                sendSmsModel.Url = Request.Url.AbsoluteUri;
                sendSmsModel.SessionId = Session.SessionID;
                bool insertRes = _sendSms.InsertSendSms(sendSmsModel);
            }
            return Json("ok");
        }
        /// <summary>
        /// 修改密码
        /// </summary>
        /// <returns></returns>
        public ActionResult UpdatePwd()
        {
            string pwd = Request.Form["Pwd"];
            string username = Request.Form["Name"];
            string code = Request.Form["emailCode"];
            // The session code is checked before the name and the code fields. So an expired or
            // missing session returns "code" even when the name is empty.
            if (Session["EmailCode"] == null)
            {
                return Json("code");
            }
            else if (Session["EmailCode"].ToString() != code)
            {
                return Json("code");
            }
            else if (username == "")
            {
                return Json("noname");
            }
            else if (string.IsNullOrEmpty(code))
            {
                return Json("nocode");
            }
            else
            {
                OutputUser userModel = _usersService.GetUser(username);
                if (userModel == null)
                {
                    return Json("not");
                }
                else if (!object.Equals(Session["EmailCodeUserId"], userModel.Id))
                {
                    // The session user id must equal the id of the account found by name, so a
                    // code sent for one account can't reset another. object.Equals compares the
                    // boxed session value with Id by type and value.
                    return Json("code");
                }
                else
                {
                    // The new password is hashed as a 32-character MD5 string and compared with
                    // the stored hash. If they are equal, "yiyang" is returned and nothing is
                    // written.
                    if (userModel.Password == Test.Encrypt.StringToMD5(pwd, 32))
                    {
                        return Json("yiyang");
                    }

                    InputUsers paramsModel = new InputUsers();
                    paramsModel.Id = userModel.Id;
                    paramsModel.Password = Encrypt.StringToMD5(pwd, 32);
                    // The column list limits the update to Password. The other InputUsers fields
                    // are left at their defaults.
                    bool paramResult = _usersService.UpdateUser(paramsModel, new List<string>()
                {
                    "Password"
                });
                    if (!paramResult)
                    {
                        return Json("error");
                    }
                    return Json("ok");
                }
            }
        }
        /// <summary>
        /// 检查会员认证状态
        /// </summary>
        /// <returns></returns>
        public ActionResult Checkattestation()
        {
            // The id is the part of the identity name before the first '|', so "42|tom" gives 42.
            // int.Parse throws if that part is not numeric, for example an empty name when nobody
            // is signed in.
            int userId = int.Parse(User.Identity.Name.Split('|')[0]);
            if (userId < 0)
            {
                return Json("error");
            }
            else
            {
                OutputUser orderModel = _usersService.GetUser(userId);
                if (orderModel != null)
                {
                    // The real-name check runs before the email check, so a user missing both gets
                    // "nameIsfalse". A user that is not found falls through to "ok".
                    if (orderModel.IsRealName == false)
                    {
                        return Json("nameIsfalse");
                    }
                    else if (orderModel.IsEmail == false)
                    {
                        return Json("emailIsfalse");
                    }

                }
                return Json("ok");
            }
        }
        /// <summary>
        /// 站内信
        /// </summary>
        /// <returns></returns>
        [ValidateInput(false)]
        [HttpPost]
        public ActionResult SendInbox()
        {

            if (!User.Identity.IsAuthenticated)
            {
                return Json("nologin");
            }


            string prouid = Request.Form["prouid"];

            // ValidateInput(false) turns off ASP.NET request validation, so content may contain
            // markup and is stored exactly as sent.
            string content = Request.Form["content"];

            int userId = int.Parse(User.Identity.Name.Split('|')[0]);

            if (userId < 0)
            {
                return Json("error");
            }
            else
            {
                OutputUser userModel = _usersService.GetUser(userId);
                // Convert.ToInt32 turns a missing prouid into 0 and throws FormatException on
                // non-numeric text. When no user has that id, the message goes to id 0 under the
                // name "admin".
                OutputUser toUserModel = _usersService.GetUser(Convert.ToInt32(prouid));

                if (userModel == null) return Json("error");
                InputProjectTweet paramsModel = new InputProjectTweet();

                if (toUserModel == null)
                {
                    paramsModel.ToUserId = 0;
                    paramsModel.ToUserName = "admin";
                }
                else
                {
                    paramsModel.ToUserId = toUserModel.Id;
                    paramsModel.ToUserName = toUserModel.NickName;
                }
                paramsModel.FromUserId = userModel.Id;
                paramsModel.SendTime = DateTime.Now;
                paramsModel.SendContent = content;
                paramsModel.IsRead = false;
                paramsModel.FromUserName = userModel.NickName;
                paramsModel.AddTime = DateTime.Now;
                // The message is stored unread with both send and add times set to now. The JSON
                // result reflects only whether the insert succeeded.
                bool insertRes = _projectTweetService.InsertProjectTweet(paramsModel);
                if (insertRes)
                {
                    return Json("ok");
                }
                else
                {
                    return Json("no");
                }
            }
        }
        /// <summary>
        /// 会员提现
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult UserWithdraw()
        {
            // Convert.ToDecimal turns a missing money field into 0, which gives "nomoney".
            // Non-numeric text throws.
            string money = Request.Form["money"];
            string bank = Request.Form["bank"];

            int userId = int.Parse(User.Identity.Name.Split('|')[0]);
            WellaRen.Common.Application.UserBank.Dto.InputAndOutputUserBank userBank = _userBankService.GetUserBank(userId);
            OutputUser userModel = _usersService.GetUser(userId);

            if (userModel == null) return Json("no");
            // The checks run in this order: user exists, real name verified, amount positive,
            // amount no greater than AvailableMoney, bank number matches the card on file. The
            // first failure decides the reply.
            if(!userModel.IsRealName) return Json("norealname");
            if (Convert.ToDecimal(money) <= 0) return Json("nomoney");
            if (userModel.AvailableMoney < (Convert.ToDecimal(money))) return Json("nomoney");

            // GetUserBank returns one card for the user. The submitted number must equal its
            // BankNum exactly.
            if (userBank == null || bank != userBank.BankNum) return Json("nobank");


            // The withdrawal starts as an unchecked request (CheckStatus 0, IsEnbale false).
            // SuccessMoney holds the balance left after the withdrawal: with 500 available and 200
            // requested it is 300.
            InputUserWithdraw userWithdraw = new InputUserWithdraw()
            {
                AddDate = System.DateTime.Now,
                DealInfo = "提现",
                Fee = 0.0M,
                IsEnbale = false,
                DealTime = System.DateTime.Now,
                Money = Convert.ToDecimal(money),
                SuccessMoney = (userModel.AvailableMoney - (Convert.ToDecimal(money))),
                UserId = userModel.Id,
                UserName = userModel.RealName,
                SuccessFee = 0.0M,
                AddIp = "192.168.1.1",
                DealAdmin = 0,
                AdminName = "系统管理员",
                IsDeleted = false,
                CheckStatus = 0,
                BankCardNum = bank,
                WaterNum = "TX" + DateTime.Now.ToString("yyyyMMddHHmmss") + new Random().Next(9999),
                BankCode = userBank.BankName,
            };

            bool result = _userWithdrawService.InsertUserWithdraw(userWithdraw);
            if (!result) return Json("no");
            // The balances are changed only after the withdrawal row is saved. They use the values
            // read at the start: 500 available and 0 frozen with 200 requested become 300 and 200.
            var param = new InputUsers()
            {
                Id = userId,
                FrozenMoney = userModel.FrozenMoney + Convert.ToDecimal(money),
                AvailableMoney = userModel.AvailableMoney - Convert.ToDecimal(money)
            };
            _usersService.UpdateUser(param, new List<string>() { "FrozenMoney", "AvailableMoney" });
            // The log stores the balance before the change, the balance after it and the amount.
            // With the figures above that is 500, 300 and 200.
            var assetsLogParams = new WellaRen.Common.Application.ChangeAssetsLog.Dto.InputTChangeAssetsLog
            {
                AddDate = System.DateTime.Now,
                Id = Guid.NewGuid(),
                Initialvalues = userModel.AvailableMoney,
                AfterChangeValue = (userModel.AvailableMoney - (Convert.ToDecimal(money))),
                Category = 120,
                ChageValue = Convert.ToDecimal(money),
                IsDeleted = true,
                OperationRole = "",
                OperationUserId = userModel.Id,
                OperationUserName = "",
                Status = 0,
                UserId = userModel.Id,
                UserName = userModel.Name,
                Description = "提现"
            };
            _changeAssetsLog.InsertChangeAssetsLog(assetsLogParams);

            return Json("ok");
        }
        /// <summary>
        /// 会员绑定银行卡
        /// </summary>
        /// <param name="BankNum"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult AddUserBankNew(string BankNum)
        {
            if (!User.Identity.IsAuthenticated)
            {
                // A member who is not signed in gets whatever ReturnUrl builds for the login path,
                // with AddUserBank as the return target.
                return Content(ReturnUrl("/Member/Login?ReturnUrl=%2fMember%2fAddUserBank"));
            }
            int userIds = int.Parse(User.Identity.Name.Split('|')[0]);
            OutputUser userModel = _usersService.GetUser(userIds);
            if (userModel != null)
            {

                // The local bankNum is validated below, but the action parameter BankNum is what
                // gets saved. Default model binding fills that parameter from the same BankNum
                // form value.
                string bankNum = Request.Form["BankNum"];
                string bankNumcf = Request.Form["CFBankNum"];
                // A missing bankId converts to 0 and selects the add-card branch. A non-numeric
                // value throws.
                int bankid = Convert.ToInt32(Request.Form["bankId"]);
                string code = Request.Form["code"];
                string BankAdress = Request.Form["BankAdress"];
                string BankName = Request.Form["bank"];
                // Only a missing field is rejected here. An empty string passes this check as long
                // as the confirmation field is also empty.
                if (bankNum == null)
                {
                    return Json("NumNull");
                }

                if (bankNumcf != bankNum)
                {
                    return Json("unlike");
                }

                // Editing an existing card requires the session code from a send-code action.
                // GetUserBanks is called with page 1 and size int.MaxValue to get all the user's
                // cards, so a bankid that belongs to someone else returns "no".
                if (bankid > 0)
                {
                    if (Session["EmailCode"] == null)
                    {
                        return Json("code");
                    }
                    if (Session["EmailCode"].ToString() != code)
                    {
                        return Json("code");
                    }

                    int bankCount;
                    if (!_userBankService.GetUserBanks(userModel.Id, 1, int.MaxValue, out bankCount).Any(b => b.Id == bankid))
                    {
                        return Json("no");
                    }

                    InputAndOutputUserBank paramsModel = new InputAndOutputUserBank()
                    {
                        UserId = userModel.Id,
                        Id = bankid,
                        BankNum = BankNum,
                        BankAdress = BankAdress,
                        BankName = BankName

                    };
                    // UpdateUserBank writes only the named columns. If the update fails, control
                    // falls through to the final "no".
                    bool updResult = _userBankService.UpdateUserBank(paramsModel, new List<string>
                    {
                        "UserId" ,
                        "BankNum",
                        "BankAdress",
                        "BankName"

                    });

                    if (updResult)
                    {
                        return Json("updateok");
                    }
                }
                else
                {
                    // Adding a new card needs no session code. The card is marked IsDefault, and
                    // after a successful add the user's IsPay flag is set.
                    InputAndOutputUserBank paramsModel = new InputAndOutputUserBank()
                    {

                        BankName = BankName,
                        BankNum = BankNum,
                        IsDefault = true,
                        BankAdress = BankAdress
                    };

                    string errorContect = "异常";
                    paramsModel.UserId = userIds;
                    // AddUserBank overwrites errorContect through its out parameter. The message
                    // is not returned to the caller.
                    var inRes = _userBankService.AddUserBank(paramsModel, out errorContect);
                    if (inRes)
                    {
                        InputUsers UsersModel = new InputUsers
                        {
                            Id = userIds,
                            IsPay = true,
                        };
                        bool res = _usersService.UpdateUser(UsersModel, new List<string> { "IsPay" });
                        return Json("ok");
                    }
                }


            }

            // "no" covers three cases: user not found, card update failed and card add failed.
            return Json("no");
        }
        /// <summary>
        /// 检测该用户名
        /// </summary>
        /// <returns></returns>
        public ActionResult CheckUser()
        {
            // The stored email address itself is returned as the JSON value. Callers tell it apart
            // from the fixed "noemail" and "nouser" replies.
            string name = Request.Form["name"];
            if(string.IsNullOrEmpty(name)){
            return Json("nouser");
            }
            OutputUser userModel = _usersService.GetUser(name);
            if (userModel != null)
            {
                return Json(string.IsNullOrEmpty(userModel.Email) ? "noemail" : userModel.Email);
            }
            else
            {
                return Json("nouser");
            }
        }
        /// <summary>
        /// 分红结算
        /// </summary>
        /// <returns></returns>
        public ActionResult Bonus(int id)
        {
            // The page gets the project id and one OutputBonus per distinct BonusYear as the year
            // choices. A project with no bonus rows gets plain text instead of the view.
            ViewData["projectId"] = id;
            List<OutputBonus> yearList = new List<OutputBonus>();
            List<OutputBonus> bonusList = _bonus.GetBonusByPid(id);
            if (bonusList.Count > 0)
            {
                yearList = bonusList.Distinct(m => m.BonusYear).ToList();
                foreach (var period in yearList)
                {
                    ViewData["periods"] = _bonus.GetBonusPeriodsByPid(id, period.BonusYear).ToList();
                }
                ViewData["year"] = yearList;
                return View();
            }
            else
            {
                return Content("无数据");
            }
        }
        [HttpPost]
        public ActionResult GetPeriods(int id, string year)
        {
            // Each period is copied into a new OutputBonus that carries only Id and Periods. So
            // the JSON carries just those two values, and every other field is left at its
            // default.
            List<OutputBonus> arr = _bonus.GetBonusPeriodsByPid(id, year);
            List<OutputBonus> newArr = new List<OutputBonus>();
            foreach (var op in arr)
            {
                OutputBonus newOp = new OutputBonus();
                newOp.Id = op.Id;
                newOp.Periods = op.Periods;
                newArr.Add(newOp);
            }
            return Json(newArr, JsonRequestBehavior.AllowGet);

        }
        /// <summary>
        /// 查看分红明细
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult BonusList(int page = 1, int size = 10)
        {
            // The ids come from the query string even though the action is a POST. Int32.Parse
            // runs before the login check, so a missing or non-numeric id throws before any
            // redirect.
            int id = Int32.Parse(Request.QueryString["id"]);
            int periodsId = Int32.Parse(Request.QueryString["periodsId"]);
            string year = Request.QueryString["year"];
            if (!User.Identity.IsAuthenticated)
            {
                return Content(ReturnUrl("/Member/Login?ReturnUrl=%2fMember%2fCapitalSubsidiary"));
            }
            int count = 0;
            //本期分红集合
            var thisBonusModel = _bonus.GetBonusByPeriods(id, periodsId, year);
            if (thisBonusModel == null)
            {
                return Content("无数据");
            }
            ViewData["startTime"] = thisBonusModel.BonusStartTime.ToString("yyyy/MM/dd");
            ViewData["endTime"] = thisBonusModel.BonusEndTime.ToString("yyyy/MM/dd");
            ViewData["thisReturnRate"] = thisBonusModel.ThisReturnRate;
            //总分红集合
            var bonusModel = _bonus.GetBonusByPid(id);
            // The total rate adds ThisReturnRate over every bonus row of the project. Rows of
            // 0.05, 0.03 and 0.04 give 0.12.
            decimal returnRate = 0;
            foreach (var bonus in bonusModel)
            {
                returnRate += bonus.ThisReturnRate;
            }
            ViewData["returnRate"] = returnRate;//绵延至今的所有收益率

            // The detail rows are looked up by the period record's Id, converted to int, and paged
            // by page and size. count receives the total for the pager.
            int BonusNums = Convert.ToInt32(thisBonusModel.Id);
            var data = _bonusDetail.GetBonusDetailByBonusNum(BonusNums, page, size, out count);
            ViewBag.Count = count;
            return View("FenHongList", data);
        }

        [HttpPost]
        public ActionResult FilePreview(int id, int bonusNum, string year)
        {
            if (!User.Identity.IsAuthenticated)
            {
                return Content(ReturnUrl("/Member/Login?ReturnUrl=%2fMember%2fCapitalSubsidiary"));
            }
            // bonusNum is passed as the period argument. The reply is the financial statement's
            // URL as plain text, "noexist" when the period has no statement, or "nodata" when the
            // period is not found.
            OutputBonus outBonus = _bonus.GetBonusByPeriods(id, bonusNum, year);
            if (outBonus != null)
            {
                var financial = _financialStatement.GetFinancialStatementById(id, outBonus.Id);
                if (financial == null)
                {
                    return Content("noexist");
                }
                return Content(financial.Url);

            }
            return Content("nodata");

        }
        public string PreviewPdf(string physicalPath, string url)
        {
            // The URL is decoded and then HTML-encoded, so markup characters come back as
            // entities: "a%3Cb" becomes "a<b" and then "a&lt;b".
            return HttpUtility.HtmlEncode(Server.UrlDecode(url));
        }

        public string PreviewImg(string physicalPath, string url)
        {
            // Only URL decoding is applied here; the decoded text is returned as is.
            return Server.UrlDecode(url);
        }

        public string PreviewOther(string physicalPath, string url)
        {
            // Only URL decoding is applied, the same as for images.
            return Server.UrlDecode(url);
        }
        /// <summary>
        /// 项目分红点评
        /// </summary>
        /// <returns></returns>
        public ActionResult ProjectStar(int id)
        {
            int userId = int.Parse(User.Identity.Name.Split('|')[0]);
            string star = Request["star"];
            int star1;
            // TryParse leaves a missing or non-numeric rating at 0, and 0 means that rating was
            // not given.
            int.TryParse(star, out star1);

            string taste = Request["taste"];
            int taste1;
            int.TryParse(taste, out taste1);

            string enmenvironment = Request["environment"];
            int environment1;
            int.TryParse(enmenvironment, out environment1);

            string price = Request["price"];
            int price1;
            int.TryParse(price, out price1);


            // The non-short-circuit & evaluates all four comparisons, but the result is the same
            // as &&. The request fails only when all four ratings are 0.
            if (star1 == 0 & taste1 == 0 & environment1 == 0 & price1 == 0)
            {
                return Content("failed");
            }

            // Each rating kind is saved as its own row with its own ProjectStatus (star 4, taste
            // 6, environment 7, price 8). IsProjectStar checks for an existing row of that same
            // kind, which gives one rating per user, project and kind.
            if (star1 != 0)
            {
                InputProjectStar inputParams = new InputProjectStar();
                inputParams.UserId = userId;
                inputParams.ProjectId = id;
                inputParams.ProjectStatus = 4;
                inputParams.ProjectStarRate = star1;
                bool isComment = _projectStar.IsProjectStar(userId, id, 4);
                if (!isComment)
                {
                    _projectStar.AddProjectStar(inputParams);
                }
                else
                {
                    return Content("starGraded");
                }

            }
            // The ratings are handled in order, and a duplicate returns at once. If star is new
            // and taste was already rated, star is saved, "tastedGraded" is returned, and
            // environment and price are never tried.
            if (taste1 != 0)
            {
                InputProjectStar inputParams = new InputProjectStar();
                inputParams.UserId = userId;
                inputParams.ProjectId = id;
                inputParams.ProjectStatus = 6;
                inputParams.ProjectStarRate = taste1;
                bool isComment = _projectStar.IsProjectStar(userId, id, 6);
                if (!isComment)
                {
                    _projectStar.AddProjectStar(inputParams);
                }
                else
                {
                    return Content("tastedGraded");
                }
            }
            // Environment follows the same per-kind duplicate rule, using ProjectStatus 7.
            if (environment1 != 0)
            {
                InputProjectStar inputParams = new InputProjectStar();
                inputParams.UserId = userId;
                inputParams.ProjectId = id;
                inputParams.ProjectStatus = 7;
                inputParams.ProjectStarRate = environment1;
                bool isComment = _projectStar.IsProjectStar(userId, id, 7);
                if (!isComment)
                {
                    _projectStar.AddProjectStar(inputParams);
                }
                else
                {
                    return Content("environmentGraded");
                }
            }
            // Price is the last kind checked. "success" is returned only if no given rating was a
            // duplicate.
            if (price1 != 0)
            {
                InputProjectStar inputParams = new InputProjectStar();
                inputParams.UserId = userId;
                inputParams.ProjectId = id;
                inputParams.ProjectStatus = 8;
                inputParams.ProjectStarRate = price1;
                bool isComment = _projectStar.IsProjectStar(userId, id, 8);
                if (!isComment)
                {
                    _projectStar.AddProjectStar(inputParams);
                }
                else
                {
                    return Content("priceGraded");
                }
            }



            return Content("success");


        }
        /// <summary>
        /// 销售记录
        /// </summary>
        /// <returns></returns>
        public ActionResult Sales(int id)
        {
            // The view gets only the project id; the rows are loaded later through SalesList.
            ViewData["projectId"] = id;
            return View();
        }
        /// <summary>
        /// 销售记录分页列表
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult SalesList(int page = 1, int size = 10, string startTime = "", string endTime = "")
        {
            if (!User.Identity.IsAuthenticated)
            {
                return Content(ReturnUrl("/Member/Login?ReturnUrl=%2fMember%2fCapitalSubsidiary"));
            }
            int count = 0;
            // The project id comes from the query string, and Int32.Parse throws if it is missing.
            int id = Int32.Parse(Request.QueryString["id"]);
            // The dates are parsed and compared only when both are given, and DateTime.Parse
            // throws on unreadable text. Empty strings are passed to GetSaleListById as they are.
            if (startTime != "" && endTime != "")
            {
                DateTime dtStart = DateTime.Parse(startTime);
                DateTime dtEnd = DateTime.Parse(endTime);
                if (dtStart > dtEnd)
                {
                    return Content("结束时间必须大于开始时间");
                }
            }
            var data = _sales.GetSaleListById(id, page, size, startTime, endTime, out count);
            ViewBag.Count = count;
            return View("SalesList", data);
        }
        /// <summary>
        /// 网站上的地址管理
        /// </summary>
        /// <returns></returns>
        public ActionResult AddressManager()
        {
            return View();
        }
        /// <summary>
        /// 网站上的地址管理分页列表
        /// </summary>
        /// <param name="page"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult AddressManager(int page = 1, int size = 10)
        {
            if (!User.Identity.IsAuthenticated)
            {
                return Content(ReturnUrl("/Member/Login?ReturnUrl=%2fMember%2fAddressManager"));
            }
            int userId = int.Parse(User.Identity.Name.Split('|')[0]);
            int count = 0;
            // Only the signed-in member's addresses are listed, paged by page and size. count
            // receives their total.
            var data = _productReceiveAddress.GetProductReceiveAddressByUserId(userId, page, size, out count);
            ViewBag.Count = count;
            // RemainCount assumes a limit of ten addresses, so three stored addresses leave 7.
            ViewBag.RemainCount = 10 - count;
            return View("AddressPageList", data);
        }
        /// <summary>
        /// 设为默认地址
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult SetDefaultAddress()
        {
            if (!User.Identity.IsAuthenticated)
            {
                return Json("nologin");
            }

            string addressId = Request["AddressId"];
            int id;
            // A missing or non-numeric AddressId becomes 0. An id that matches none of the
            // member's addresses sets every address's IsDefault to false.
            int.TryParse(addressId, out id);


            int userId = Convert.ToInt32(User.Identity.Name.Split('|')[0]);
            // Only the signed-in member's own addresses are looped over. So an id from another
            // account never becomes a default here.
            List<OutputProductReceiveAddress> addressList = _productReceiveAddress.GetProductReceiveAddressByUserId(userId);
            if (addressList != null)
            {
                foreach (var item in addressList)
                {
                    if (item.Id == id)
                    {
                        InputProductReceiveAddress inputParams = null;
                        inputParams = new InputProductReceiveAddress()
                        {
                            Id = item.Id,
                            IsDefault = true
                        };
                        bool updateResult = _productReceiveAddress.UpdateProductReceiveAddress(inputParams, new List<string>()
                    {
                        "IsDefault"
                    });
                        // Each address is updated separately, and the loop stops at the first
                        // failed update. Rows updated before the failure keep their new flag.
                        if (!updateResult)
                        {
                            return Json("error");
                        }
                    }
                    else
                    {

                        InputProductReceiveAddress inputParams = null;
                        inputParams = new InputProductReceiveAddress()
                        {
                            Id = item.Id,
                            IsDefault = false
                        };
                        bool updateResult = _productReceiveAddress.UpdateProductReceiveAddress(inputParams, new List<string>()
                    {
                        "IsDefault"
                    });
                        if (!updateResult)
                        {
                            return Json("error");
                        }
                    }

                }
                // An empty list also returns "ok". Only a null list gives "error".
                return Json("ok");
            }
            else
            {
                return Json("error");
            }
        }
        /// <summary>
        /// 删除收货地址
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult DeleteAddress()
        {

            if (!User.Identity.IsAuthenticated)
            {
                return Json("nologin");
            }

            string addressId = Request["AddressId"];
            int id;
            int.TryParse(addressId, out id);


            int ownerId = Convert.ToInt32(User.Identity.Name.Split('|')[0]);
            OutputProductReceiveAddress address = _productReceiveAddress.GetProductReceiveAddressById(id);
            // The address must exist and belong to the signed-in member, or "error" is returned
            // before anything is deleted.
            if (address == null || address.UserId != ownerId)
            {
                return Json("error");
            }
            bool updateResult = _productReceiveAddress.DeleteProductReceiveAddress(id);
            if (!updateResult)
            {
                return Json("error");
            }
            return Json("ok");

        }
        /// <summary>
        /// 修改收货地址
        /// </summary>
        /// <returns></returns>
        public ActionResult UpdateAddress(int id)
        {
            if (!User.Identity.IsAuthenticated)
            {
                return Content(ReturnUrl("/Member/Login?ReturnUrl=%2fMember%2fAddressManager"));
            }

            int ownerId = Convert.ToInt32(User.Identity.Name.Split('|')[0]);
            OutputProductReceiveAddress model = _productReceiveAddress.GetProductReceiveAddressById(id);
            // The form is filled only with an address the member owns. A foreign or unknown id
            // gets plain text instead of the view.
            if (model == null || model.UserId != ownerId)
            {
                return Content("无数据");
            }
            ViewData["addressId"] = id;
            ViewData["receiveName"] = model.ReceiveName;
            ViewData["receiveAddress"] = model.ReceiveAddress;
            ViewData["receiveTel"] = model.ReceiveTel;
            return View();
        }
    }
}
