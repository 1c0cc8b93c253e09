/*
 * Handles the member profile: SMS codes for registration and for a phone change, avatar, real
 * name, email verification with a points reward, daily sign-in points, login history, bank cards,
 * a completeness check and deleting an unsubmitted project. Codes are generated here and kept in
 * Session. UpdateCenterTel and UpdateEmail later compare the posted value against CenterCode and
 * EmailCode, so the sending action must run first in the same session. Point awards write the new
 * balance through UpdateUser with an explicit field list, then add a log entry with before, change
 * and end values.
 */
using WellaRen.Common.Application.LoginRecord;
using WellaRen.Common.Application.LoginRecord.Dto;
using WellaRen.Common.Application.UserBank;
using WellaRen.Common.Application.UserBank.Dto;
using WellaRen.Common.Application.Users;
using WellaRen.Common.Application.Users.Dto;
using WellaRen.Common.Application.UserInfo;
using WellaRen.Common.Application.UserInfo.Dto;
using WellaRen.Common.Application.UserPoint;
using WellaRen.Common.Application.UserPoint.Dto;
using WellaRen.Common.Application.ZCProjects;
using WellaRen.Common.Background;
using WellaRen.Common.Application.ZCProjects.Dto;
using WellaRen.Common.Test;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using System.Net.Mail;
using WellaRen.Common.Application.EmailConfiguration;
using WellaRen.Common.Application.SendSms;
using WellaRen.Common.Application.SMSConfiguration;
using WellaRen.Common.Application.SendSms.Dto;
using WellaRen.Common.Application.MessageCore;
using WellaRen.Common.Application.MessageCore.Dto;
using WellaRen.Common.Application.SMSConfiguration.Dto;
using System.Text;
using System.Xml;
using WellaRen.Common.Application.EmailConfiguration.Dto;
using WellaRen.Common.Application.UserPointRule;
using WellaRen.Common.Application.UserPointLog;
using WellaRen.Common.Application.UserPointLog.Dto;
using WellaRen.Common.Background.Models;

namespace WellaRen.Common.Background.Controllers
{
	public partial class MemberController : Controller
    {

        #region action()
        //获取手机验证码
        public ActionResult GetRegisterCode(string mobile)
        {
            // r starts as success. Every later assignment uses the same property names and types
            // in the same order, so C# treats it as the same anonymous type and the reassignment
            // compiles.
            var r = new { Status = 0, Msg = "" };

            // Requests without a Referer, or whose Referer host differs from the host app setting,
            // are refused before any other work.
            Uri tUri = Request.UrlReferrer;
            if (tUri == null)
            {
                r = new { Status = -1, Msg = "*系统繁忙，稍后再尝试!" };
                return Content(JsonHelper.ToJson(r));
            }

            if (Request.UrlReferrer.Host != Config.GetAppSettings("host"))
            {
                r = new { Status = -1, Msg = "*系统繁忙，稍后再尝试!" };
                return Content(JsonHelper.ToJson(r));
            }

            // Refuses once GetSendSmsByMobile returns three or more send records for this mobile;
            // the period those records cover is decided by that service.
            List<OutputSendSms> L_send = _sendSms.GetSendSmsByMobile(mobile);
            if (L_send.Count >= 3)
            {
                r = new { Status = -1, Msg = "*系统繁忙，稍后再尝试!" };
                return Content(JsonHelper.ToJson(r));
            }

            // Requires at least 60 seconds since the send record returned for this mobile. A
            // record from 45 seconds ago gives TotalSeconds 45 and is refused; one from 61 seconds
            // ago passes.
            OutputSendSms Onetime = _sendSms.GetSendSmsByMobileAndTime(mobile);
            if (Onetime != null)
            {
                TimeSpan ot = DateTime.Now - Onetime.AddTime;
                if (ot.TotalSeconds < 60)
                {
                    r = new { Status = -1, Msg = "*60秒内仅能获取一次短信验证码,请稍后重试!" };
                    return Content(JsonHelper.ToJson(r));
                }
            }


            // Per-IP limits: more than 300 records refuses outright. Otherwise, records whose
            // AddTime lies within the last minute are counted, and 30 or more end the request.
            List<OutputSendSms> li = _sendSms.GetSendSmsByIp(IPHelp.ClientIP);
            if (li.Count > 300)
            {
                //黑名单
                r = new { Status = -1, Msg = "*系统繁忙，稍后再尝试!" };
                return Content(JsonHelper.ToJson(r));
            }
            List<DateTime> l = new List<DateTime>();
            DateTime AddTimeLower = DateTime.Now.AddMinutes(-1);
            DateTime AddTimeUpper = DateTime.Now;
            foreach (OutputSendSms item in li)
            {
                if (item.AddTime >= AddTimeLower && item.AddTime <= AddTimeUpper)
                {
                    l.Add(item.AddTime);
                }
            }
            // This refusal answers with the bare JSON string "error", not the Status/Msg object
            // the other checks return, so callers must handle both shapes.
            if (l.Count >= 30)
            {
                //请求过于频繁
                //拒绝请求
                return Json("error");
            }

            // Format and registration checks come after the rate limits. No send record is written
            // for requests refused here.
            if (!Validator.IsMobileNum(mobile))
            {
                r = new { Status = -1, Msg = "*手机号码不正确！！！" };
                return Content(JsonHelper.ToJson(r));
            }

            if (_usersService.IsUserNameRepetition(mobile))
            {
                r = new { Status = -1, Msg = "*此号码已经注册！！！" };
                return Content(JsonHelper.ToJson(r));
            }

            string TanVerification = Request["TanVerification"];//摊牌验证码
            // The image code must be non-empty and match Session["RegisterVerificationCode"]
            // ignoring case; a session without that entry fails the match.
            if (TanVerification == null || TanVerification == "")
            {
                r = new { Status = -1, Msg = "*请先输入图片验证码！！！" };
                return Content(JsonHelper.ToJson(r));
            }
            else if (Session["RegisterVerificationCode"] == null || Session["RegisterVerificationCode"].ToString().ToLower() != TanVerification.ToLower())
            {
                r = new { Status = -1, Msg = "*图片验证码不正确！！！" };
                return Content(JsonHelper.ToJson(r));
            }
            else
            {
                //生成6位随机验证码
                string code = RandomHelper.GetRandomCode(null, 6);
                //发送短信验证码
                OutputMessageCore omc = _messageCore.GetMessageCoreByTypeIdAndModeId(6, 1);

                // The template is looked up by the two ids given. When it is disabled, nothing is
                // sent and r keeps its initial Status 0.
                if (omc.IsEnable)
                {
                    string content = omc.Contents;

                    // The template's {0} placeholder receives the code. A template with any
                    // higher-numbered placeholder makes string.Format throw.
                    content = string.Format(content, code);

                    content = Html.ParseTags(content);

                    // Gateway enterprise id, account, password and endpoint come from SMS
                    // configuration record 1.
                    OutputSMSConfiguration osms = _smsConfig.GetSMSConfigurationById(1);
                    string userid = osms.EnterpriseId;
                    string account = osms.Account;
                    string password = osms.PassWord;
                    string mobile1 = mobile;
                    string content1 = content;

                    StringBuilder postString = new StringBuilder();
                    // Builds the form-style body by plain concatenation of the values, then sends
                    // it as UTF-8 bytes.
                    postString.Append("action=send&userid=" + userid + "&account=" + account + "&password=" + password + "&mobile=" + mobile1 + "&content=" + content1);
                    byte[] postData = Encoding.GetEncoding("UTF-8").GetBytes(postString.ToString());
                    string url = osms.Interface;
                    string result = SMS.doPostRequest(url, postData);
                    //返回值
                    string retStr = result;

                    XmlDocument xml = new XmlDocument();
                    // Setting XmlResolver to null stops the parser from resolving external
                    // entities or DTDs while loading the gateway's reply.
                    xml.XmlResolver = null;
                    xml.LoadXml(retStr);
                    // Success means the text of the first message element is exactly "ok". A reply
                    // with no such element leaves Item(0) null and the InnerText access throws; a
                    // reply that is not XML makes LoadXml throw.
                    XmlNodeList nl = xml.GetElementsByTagName("message");
                    // The code is put in the session before the success check, so it is stored
                    // even when the gateway reports a failure.
                    Session["RegisterCode"] = code;
                    if (nl.Item(0).InnerText != "ok") //判断发送是否成功
                    {
                        r = new { Status = -1, Msg = "*短信发送失败！！！" };
                        return Content(JsonHelper.ToJson(r));
                    }
                    else
                    {
                        r = new { Status = 0, Msg = "" };
                        // Only a confirmed send is recorded, with time, code, mobile, IP, referer,
                        // URL and session id. The insert result is not checked, and the response
                        // is success either way.
                        InputSendSms isms = new InputSendSms();
                        isms.AddTime = DateTime.Now;
                        isms.Code = code;
                        isms.Mobile = mobile;
                        isms.Ip = IPHelp.ClientIP;
                        //1是电脑，2是手机
                        isms.Platform = 1;
                        isms.Referer = Request.UrlReferrer.Authority + "|" + Request.UrlReferrer.DnsSafeHost;
                        isms.Url = Request.Url.AbsoluteUri;
                        isms.SessionId = Session.SessionID;
                        bool issuccess = _sendSms.InsertSendSms(isms);
                    }
                }


                return Content(JsonHelper.ToJson(r));
            }



        }

        /// <summary>
        /// Follows the same checks and send flow as GetRegisterCode, but for the phone change. The
        /// image code is the VerificationCode parameter, checked against
        /// Session["VerificationCode"]. The message skips Html.ParseTags. Gateway credentials are
        /// set in the method, with the endpoint from the SmsInterface app setting. The new number
        /// must not already be registered.
        /// </summary>
        public ActionResult GetCenterCode(string mobile, string VerificationCode)
        {

            var r = new { Status = 0, Msg = "" };

            Uri tUri = Request.UrlReferrer;
            if (tUri == null)
            {
                r = new { Status = -1, Msg = "*系统繁忙，稍后再尝试!" };
                return Content(JsonHelper.ToJson(r));
            }

            if (Request.UrlReferrer.Host != Config.GetAppSettings("host"))
            {
                r = new { Status = -1, Msg = "*系统繁忙，稍后再尝试!" };
                return Content(JsonHelper.ToJson(r));
            }

            List<OutputSendSms> L_send = _sendSms.GetSendSmsByMobile(mobile);
            if (L_send.Count >= 3)
            {
                r = new { Status = -1, Msg = "*网络繁忙，稍后再尝试!" };
                return Content(JsonHelper.ToJson(r));
            }

            OutputSendSms Onetime = _sendSms.GetSendSmsByMobileAndTime(mobile);
            if (Onetime != null)
            {
                TimeSpan ot = DateTime.Now - Onetime.AddTime;
                if (ot.TotalSeconds < 60)
                {
                    r = new { Status = -1, Msg = "*60秒内仅能获取一次短信验证码,请稍后重试!" };
                    return Content(JsonHelper.ToJson(r));
                }
            }


            List<OutputSendSms> li = _sendSms.GetSendSmsByIp(IPHelp.ClientIP);
            if (li.Count > 300)
            {
                //黑名单
                r = new { Status = -1, Msg = "*系统繁忙，稍后再尝试!" };
                return Content(JsonHelper.ToJson(r));
            }
            List<DateTime> l = new List<DateTime>();
            DateTime AddTimeLower = DateTime.Now.AddMinutes(-1);
            DateTime AddTimeUpper = DateTime.Now;
            foreach (OutputSendSms item in li)
            {
                if (item.AddTime >= AddTimeLower && item.AddTime <= AddTimeUpper)
                {
                    l.Add(item.AddTime);
                }
            }
            if (l.Count >= 30)
            {
                //请求过于频繁
                //拒绝请求
                return Json("error");
            }

            if (!Validator.IsMobileNum(mobile))
            {
                r = new { Status = -1, Msg = "*手机号码不正确！！！" };
                return Content(JsonHelper.ToJson(r));
            }

            if (_usersService.IsUserNameRepetition(mobile))
            {
                r = new { Status = -1, Msg = "*此号码已经注册！！！" };
                return Content(JsonHelper.ToJson(r));
            }

            if (VerificationCode == null || VerificationCode == "")
            {
                r = new { Status = -1, Msg = "*请先输入图片验证码！！！" };
                return Content(JsonHelper.ToJson(r));
            }
            else if (Session["VerificationCode"] == null || Session["VerificationCode"].ToString().ToLower() != VerificationCode.ToLower())
            {
                r = new { Status = -1, Msg = "*图片验证码不正确！！！" };
                return Content(JsonHelper.ToJson(r));
            }
            else
            {
                //生成6位随机验证码
                string code = RandomHelper.GetRandomCode(null, 6);
                //发送短信验证码
                OutputMessageCore omc = _messageCore.GetMessageCoreByTypeIdAndModeId(6, 1);

                if (omc.IsEnable)
                {
                    string content = omc.Contents;

                    content = string.Format(content, code);

                    string userid = "YOUR_SMS_USER_ID";
                    string account = "YOUR_SMS_ACCOUNT";
                    string password = "YOUR_SMS_PASSWORD";
                    string mobile1 = mobile;
                    string content1 = content;

                    StringBuilder postString = new StringBuilder();
                    postString.Append("action=send&userid=" + userid + "&account=" + account + "&password=" + password + "&mobile=" + mobile1 + "&content=" + content1);
                    byte[] postData = Encoding.GetEncoding("UTF-8").GetBytes(postString.ToString());
                    string url = Config.GetAppSettings("SmsInterface");
                    string result = SMS.doPostRequest(url, postData);
                    //返回值
                    string retStr = result;

                    XmlDocument xml = new XmlDocument();
                    xml.XmlResolver = null;
                    xml.LoadXml(retStr);
                    XmlNodeList nl = xml.GetElementsByTagName("message");
                    Session["CenterCode"] = code;
                    // CenterMobile ties the code to this number, so UpdateCenterTel rejects the
                    // code when it comes with a different phone.
                    Session["CenterMobile"] = mobile;
                    if (nl.Item(0).InnerText != "ok") //判断发送是否成功
                    {
                        r = new { Status = -1, Msg = "*短信发送失败！！！" };
                        return Content(JsonHelper.ToJson(r));
                    }
                    else
                    {
                        r = new { Status = 0, Msg = "" };
                        InputSendSms isms = new InputSendSms();
                        isms.AddTime = DateTime.Now;
                        isms.Code = code;
                        isms.Mobile = mobile;
                        isms.Ip = IPHelp.ClientIP;
                        //1是电脑，2是手机
                        isms.Platform = 1;
                        isms.Referer = Request.UrlReferrer.Authority + "|" + Request.UrlReferrer.DnsSafeHost;
                        isms.Url = Request.Url.AbsoluteUri;
                        isms.SessionId = Session.SessionID;
                        bool issuccess = _sendSms.InsertSendSms(isms);
                    }
                }


                return Content(JsonHelper.ToJson(r));
            }
        }

        //个人中心更新手机号
        public ActionResult UpdateCenterTel()
        {
            // Changes the number only when telCode equals CenterCode and phoneNum equals
            // CenterMobile in the session. A missing entry or any mismatch returns "error", and
            // the code comparison is case-sensitive.
            string phoneNum = Request["phoneNum"];
            string telCode = Request["telCode"];
            int userid = int.Parse(User.Identity.Name.Split('|')[0]);


            if (Session["CenterCode"] == null)
            {
                return Json("error");
            }
            if (Session["CenterCode"].ToString() != telCode)
            {
                return Json("error");
            }
            if (Session["CenterMobile"] == null || Session["CenterMobile"].ToString() != phoneNum)
            {
                return Json("error");
            }

            InputUsers users = new InputUsers();
            users.Id = userid;
            users.Name = phoneNum;
            users.Mobile = phoneNum;
            // Name and Mobile both become the new number, the same value GetCenterCode checked
            // through IsUserNameRepetition.
            bool ifsucces = _usersService.UpdateUser(users, new List<string> { "Name", "Mobile" });

            if (!ifsucces)
            {
                return Json("error");
            }

            FormsAuthentication.SignOut(); //为了更新.当更新完当前用户后强制用户重新登录一次.
            // Clearing and abandoning the session also drops CenterCode and CenterMobile, so the
            // same code cannot be used again.
            Session.Clear();
            Session.Abandon();
            return Json("ok");

        }

        //修改用户头像
        public ActionResult ModifyUserPic()
        {



            return View();
        }

        //更新用户头像
        public ActionResult UpdateUserPic()
        {
            // Stores whatever string the form posts in filePicHidden as the user's Photo; only
            // Photo is named in the update.
            string userPic = Request["filePicHidden"];


            if (!User.Identity.IsAuthenticated)
            {
                return Json("nologin");
            }
            int Userid = int.Parse(User.Identity.Name.Split('|')[0]);


            InputUsers users = new InputUsers();
            users.Id = Userid;
            users.Photo = userPic;
            bool ifsucces = _usersService.UpdateUser(users, new List<string> { "Photo" });

            if (ifsucces)
            {
                return Json("ok");
            }
            return Json("no");
        }

        //用户个人头像
        public ActionResult GetMemberPic()
        {
            //从cookie中获取当前投资用户的userid
            int Userid = int.Parse(User.Identity.Name.Split('|')[0]);

            // Returns the stored Photo string as JSON, or "error" for a negative id, a missing
            // user or a null photo.
            if (Userid < 0)
            {
                return Json("error");
            }
            OutputUser user = _usersService.GetUser(Userid);
            if (user == null)
            {
                return Json("error");
            }
            if (user.Photo == null)
            {
                return Json("error");
            }
            return Json(user.Photo);


        }


        public ActionResult ChangeRealName(string nickName)
        {

            // Result starts as a failed, logged-in response pointing back to /Member/MemberInfo;
            // each branch below changes only the fields it needs.
            Models.Result r = new Models.Result();
            r.IsLogin = true;
            r.ReturnUrl = "/Member/MemberInfo";
            r.Status = -1;

            if (!User.Identity.IsAuthenticated)
            {
                r.IsLogin = false;
                return Content(JsonHelper.ToJson(r));
            }
            if (string.IsNullOrEmpty(nickName))
            {
                r.Msg = "修改失败！！真实姓名不能为空！！";
                return Content(JsonHelper.ToJson(r));
            }

            int Userid = int.Parse(User.Identity.Name.Split('|')[0]);


            InputUsers users = new InputUsers();
            users.Id = Userid;
            // The nickName parameter is written to RealName, not to NickName.
            users.RealName = nickName;
            bool ifsucces = _usersService.UpdateUser(users, new List<string> { "RealName" });

            if (ifsucces)
            {
                r.Status = 0;
                return Content(JsonHelper.ToJson(r));
            }
            r.Status = -1;
            return Content(JsonHelper.ToJson(r));

        }

        /// <summary>
        /// Deletes a project only when it exists, belongs to the caller and has ProjectCheckStatus
        /// -1. The checks run in that order, each with its own message, so an unknown id reports as
        /// missing before ownership is looked at.
        /// </summary>
        public ActionResult DelMyProject(int id)
        {
            Models.Result r = new Models.Result();
            r.IsLogin = true;
            r.ReturnUrl = "/Member/MyProject";
            r.Status = -1;

            if (!User.Identity.IsAuthenticated)
            {
                r.IsLogin = false;
                return Content(JsonHelper.ToJson(r));
            }
            OutputZCProjects zcProjects = _ZcProjectsService.GetProjectById(id);
            if (zcProjects == null)
            {
                r.Status = -1;
                r.Msg = "此项目不存在！！无法删除！";
                return Content(JsonHelper.ToJson(r));
            }
            int Userid = int.Parse(User.Identity.Name.Split('|')[0]);
            if (zcProjects.UserId != Userid)
            {
                r.Status = -1;
                r.Msg = "此项目不是您发布的！！无法删除！";
                return Content(JsonHelper.ToJson(r));
            }
            if (zcProjects.ProjectCheckStatus != -1)
            {
                r.Status = -1;
                r.Msg = "此项目不是未提交状态的！！无法删除！";
                return Content(JsonHelper.ToJson(r));
            }
            bool msg = _ZcProjectsService.Del(id);

            if (msg)
            {
                r.Status = 0;
                return Content(JsonHelper.ToJson(r));
            }
            r.Status = -1;
            r.Msg = "删除失败！！";
            return Content(JsonHelper.ToJson(r));

        }

        #endregion


        [Authorize]
        public ActionResult LoginRecord()
        {
            return View();
        }
        [Authorize]
        public ActionResult LoginRecordPageList(int page = 1, int size = 4)
        {
            // By default this shows page 1 with 4 records; the service returns the total through
            // count.
            int userId = int.Parse(User.Identity.Name.Split('|')[0]);
            int count = 0;
            var list = _loginRecord.GetAllLoginRecordByUserId(userId, page, size, out count);

            ViewBag.Count = count;
            return View("LoginRecordPageList", list);
        }


        [Authorize]
        public ActionResult MemberSignIn()
        {
            // This header lets pages from any origin read the response.
            Response.AddHeader("Access-Control-Allow-Origin", "*");
            string IsapP = Request["app"];
            // Any non-empty app value switches replies to objects such as { result = "ok" }
            // instead of bare strings; both forms carry the same outcome.
            bool IsApp = false;
            if (!string.IsNullOrEmpty(IsapP))
            {
                IsApp = true;
            }
            int uid = int.Parse(User.Identity.Name.Split('|')[0]);
            // A GetUserSign value above zero is treated as already signed in today, and nothing is
            // written.
            int Sign = _userPointService.GetUserSign(uid);
            if (Sign > 0)
            {
                if (IsApp)
                {
                    return Json(new { result = "error" });
                }
                return Json("error");//今天已经签到过了
            }
            InputUserPoint model = new InputUserPoint();
            List<OutputUserPoint> list = _userPointService.GetUserPoint(uid);
            int Day = 0;
            // Dates are compared as short date strings; both sides use ToShortDateString under the
            // same culture, so equal days produce equal strings.
            List<string> ListTime = new List<string>();
            foreach (OutputUserPoint item in list)
            {
                ListTime.Add(item.SignTime.ToShortDateString());
            }
            // Today is added so the walk back through the days gets a hit at i = 0.
            ListTime.Add(DateTime.Now.ToShortDateString());
            // Walks back one day at a time from today while each date is present. Day ends as the
            // streak length including today, and the award follows the final Day: 15 when it is a
            // multiple of 7, otherwise 5. Example: sign-ins on the six previous days give Day 7
            // and 15 points; a gap yesterday stops at Day 1 and 5 points. ListTime.Count never
            // stops the walk early, since every streak day is in the list.
            for (int i = 0; i < ListTime.Count; i++)
            {
                if (ListTime.Contains(DateTime.Now.AddDays(-i).ToShortDateString()))
                {
                    Day++;

                    if (Day % 7 == 0)
                    {
                        model.Point = 15;
                    }
                    else
                    {
                        model.Point = 5;
                    }
                }
                else
                {
                    break;
                }
            }


            model.SignTime = DateTime.Now;
            model.UId = uid;
            model.IsDeleted = false;
            model.AddDate = DateTime.Now;
            // The sign-in row is inserted before the balance changes. Each later failure returns
            // "error" (or the app-style object).
            bool Issuceess = _userPointService.InsertUserPoint(model);

            if (!Issuceess)
            {
                if (IsApp)
                {
                    return Json(new { result = "error" });
                }
                return Json("error");//插入失败
            }
            else
            {
                OutputUser ouser = _usersService.GetUser(uid);
                if (ouser == null)
                {
                    if (IsApp)
                    {
                        return Json(new { result = "error" });
                    }
                    return Json("error");
                }

                InputUsers inpusers = new InputUsers();
                inpusers.Id = uid;
                // The new balance is the stored UserPoint plus the award: a stored 120 with a
                // 5-point award gives 125.
                inpusers.UserPoint=ouser.UserPoint+model.Point;
                bool ifsu = _usersService.UpdateUser(inpusers,new List<string>{"UserPoint"});

                if (!ifsu)
                {
                    if (IsApp)
                    {
                        return Json(new { result = "error" });
                    }
                    return Json("error");
                }

                InputUserPointLog Logmodel = new InputUserPointLog();
                Logmodel.AddDate = DateTime.Now;
                Logmodel.BeforePoint = ouser.UserPoint;
                Logmodel.ChangePoint = model.Point;
                Logmodel.EndPoint = inpusers.UserPoint;
                Logmodel.UId = uid;
                // Sign-in entries are logged with RuleType 1; UpdateEmail logs with 4.
                Logmodel.RuleType = 1;
                Logmodel.AddDate = DateTime.Now;
                Logmodel.IsDeleted = false;
                Logmodel.Ext = "签到送积分";
                Logmodel.Id = Guid.NewGuid();
                bool ifsb = _userpointLogService.AddUserPointLog(Logmodel);
                if (!ifsb)
                {
                    if (IsApp)
                    {
                        return Json(new { result = "error" });
                    }
                    return Json("error");
                }

                if (IsApp)
                {
                    return Json(new { result = "ok" });
                }
                return Json("ok");

            }
        }




        [Authorize]
        public ActionResult GetEmail()
        {
            int Uid = int.Parse(User.Identity.Name.Split('|')[0]);

            OutputUser user = _usersService.GetUser(Uid);

            if (user.Email == null)
            {
                return Json("error");
            }
            return Json(user.Email);

        }

        [Authorize]
        public ActionResult EmailValidate()
        {
            string email = Request["email"];
            // Invalid addresses get "noemail" before any code is stored or mail sent.
            if (!Validator.IsEmail(email))
            {
                return Json("noemail");
            }
            OutputEmailConfiguration emailconf = _emailConfig.GetEmailConfigurationById(1);
            int Uid = int.Parse(User.Identity.Name.Split('|')[0]);
            string code = RandomHelper.GetRandomCode(null, 6);
            // The code replaces any earlier EmailCode in this session; UpdateEmail compares
            // against it.
            Session["EmailCode"] = code;
            // Session.Timeout is in minutes and applies to the whole session, so an idle session
            // expires after 10 minutes, matching the expiry written in the mail body.
            Session.Timeout = 10;
            //创建一个MailMessage对象  
            string fromAddress = emailconf.EmailAccount;
            string fromPassWord = emailconf.EmailPassWord;
            string fromNikeName = emailconf.EmailNikeName;
            string toAddress = email;
            string body = "您的示例平台邮箱验证码为:" + code + ",过期时间为" + DateTime.Now.AddMinutes(10);
            MailMessage Msg = new MailMessage();
            // Sender address, display name, password and SMTP host come from email configuration
            // record 1.
            MailAddress Maddress = new MailAddress(emailconf.EmailAccount, fromNikeName);
            Msg.From = Maddress;
            Msg.To.Add(toAddress);
            Msg.Subject = "邮箱验证码";
            Msg.Body = body;
            //创建SmtpClient对象  
            SmtpClient Client = new SmtpClient(emailconf.SMTPService);
            //验证发送人身份(发件人的邮箱，邮箱里的生成授权码);  
            Client.Credentials = new System.Net.NetworkCredential(fromAddress, fromPassWord);
            // Send is synchronous; an SMTP failure throws, and the action does not return "ok".
            Client.Send(Msg);

            return Json("ok");
        }

        [Authorize]
        public ActionResult UpdateEmail()
        {
            int Uid = int.Parse(User.Identity.Name.Split('|')[0]);
            string emailCode = Request["emailCode"];
            string email = Request["Email"];
            string nickName = Request["nickName"];
            // Answers "error" when no code was requested in this session and "code" on a mismatch.
            // It answers "noemail" for a bad address and "noname" when nickName is the empty
            // string; a null nickName passes that check.
            if (Session["EmailCode"] == null)
            {
                return Json("error");
            }
            if (Session["EmailCode"].ToString() != emailCode)
            {
                return Json("code");
            }
            if (!Validator.IsEmail(email))
            {
                return Json("noemail");
            }
            if (nickName == "")
            {
                return Json("noname");
            }

            InputUsers user = new InputUsers();
            OutputUser ouser = _usersService.GetUser(Uid);
            if (ouser == null)
            {
                return Json("error");
            }
            user.Id = ouser.Id;
            user.Email = email;
            user.IsEmail = true;
            user.NickName = nickName;
            // Points for rule 4 are added in the same update that sets Email, IsEmail and
            // NickName. Example: 100 stored and 20 from the rule gives 120, which the log records
            // as the end value.
            int point = _userPointRule.GetPointByRule(4);
            user.UserPoint = ouser.UserPoint + point;
            bool ifsuccess = _usersService.UpdateUser(user, new List<string> { "Email", "IsEmail", "UserPoint", "NickName" });

            if (!ifsuccess)
            {
                return Json("error");
            }

            InputUserPointLog Logmodel = new InputUserPointLog()
            {
                AddDate = DateTime.Now,
                BeforePoint = ouser.UserPoint,
                ChangePoint = point,
                EndPoint = ouser.UserPoint + point,
                Ext = "邮箱认证",
                IsDeleted = false,
                RuleType = 4,
                UId = ouser.Id,
                Id = Guid.NewGuid()
            };
            // The log result is not checked; the response is "ok" once the user update succeeded.
            _userpointLogService.AddUserPointLog(Logmodel);

            return Json("ok");
        }


        #region 银行卡管理


        [Authorize]
        public ActionResult MyBankList()
        {
            return View();
        }


        [Authorize]
        public ActionResult MyBankListData(int page, int size)
        {
            int Uid = int.Parse(User.Identity.Name.Split('|')[0]);
            int count = 0;
            List<InputAndOutputUserBank> list = _bankService.GetUserBanks(Uid, page, size, out count);
            ViewBag.Count = count;
            // When the user has no cards, viewing the list sets IsPay back to false; the result of
            // that update is ignored.
            if (count <= 0)
            {
                InputUsers users = new InputUsers()
                {
                    Id = Uid,
                    IsPay = false
                };
                _usersService.UpdateUser(users, new List<string> { "IsPay" });
            }
            return View("MyBankListData", list);
        }

        [Authorize]
        public ActionResult MyBankDefautl(int id)
        {
            int Uid = int.Parse(User.Identity.Name.Split('|')[0]);
            // SetDefaule takes the user id first and the card id second; DelBank below takes them
            // in the opposite order.
            bool res = _bankService.SetDefaule(Uid, id);
            return Json(res);
        }


        [Authorize]
        public ActionResult MyBankDel(int id)
        {
            int Uid = int.Parse(User.Identity.Name.Split('|')[0]);
            bool res = _bankService.DelBank(id, Uid);
            return Json(res);
        }

        #endregion



        [Authorize]
        public ActionResult GetMemberInfo()
        {
            //从cookie中获取当前投资用户的userid
            int Userid = int.Parse(User.Identity.Name.Split('|')[0]);

            if (Userid < 0)
            {
                return Json("error");
            }
            OutputUser user = _usersService.GetUser(Userid);
            if (user == null)
            {
                return Json("error");
            }

            OutputUserInfo userinfo = _userInfoService.GetUserInfo(Userid);


            // Answers "ok" only when RealName, GainTel and GainAdress on the user and
            // CompanyAddress on the user info are all non-null; empty strings pass these checks.
            if ((user.RealName != null) && (userinfo != null) && (userinfo.CompanyAddress != null) && (user.GainTel != null) && (user.GainAdress != null))
            {
                return Json("ok");
            }

            return Json("error");
        }


        #region 忘记登录密码

        /// <summary>
        /// 忘记密码
        /// </summary>
        /// <returns></returns>
        public ActionResult ForgetPwd()
        {
            return View();
        }

        #endregion

    }

}
