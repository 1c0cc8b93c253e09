/*
 * Handles subscription notifications posted by a front-end partner: it checks the phone number,
 * project id, amount and a request signature, creates a user for an unknown phone number, stores a
 * booking, then updates the project's raised money and remaining shares. notify_url runs every
 * request through one static lock and hands off to CommonNotifyUrl, which calls CommonAddUser when
 * no user has that name. Each outcome is returned as a JSON ZCZJResult, and failure paths report
 * the amount "0.00". The three services are supplied through MEF Import properties.
 */
using PushProduct;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Xml.Serialization;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.Model.Experience;
using MeltaRo.P2P.Data.Model.SiteEnum;
using MeltaRo.P2P.Data.Model.User;
using MeltaRo.P2P.Data.Model.Zc;
using MeltaRo.P2P.Site.IServices;
using MeltaRo.P2P.Site.Models;

namespace MeltaRo.P2P.Site.Background.Controllers
{
    /// <summary>
    /// 接收前台认购请求
    /// </summary>
    [Export]
    public class apiController : BaseController
    {

        #region  属性

        /// <summary>
        /// Project service: loads a project by id, and ProjectAct saves the updated totals.
        /// </summary>
        [Import]
        protected IZCSiteService _ZcProject { get; set; }

        /// <summary>
        /// User service: looks up users by name and saves new Users and UserInfo records.
        /// </summary>
        [Import]
        protected IAccountUserSiteService _AccountUserSite { get; set; }


        /// <summary>
        /// Booking service: inserts bookings and lists a project's bookings by flag.
        /// </summary>
        [Import]
        protected IBookProjectSiteService _IBookProjectSite { get; set; }
        #endregion

        /// <summary>
        /// 接收前台认购请求(项目需要)
        /// </summary>
        /// <returns></returns>
        public ActionResult notify_url()
        {
            // The lock object is static, so only one notification runs at a time across all
            // controller instances in the process; this keeps two requests from reading the same
            // ProjectResidueAmount and both writing back a decrement.
            lock (NotifyLock)
            {
                // Returning from inside the lock releases it, and so does an exception.
                return CommonNotifyUrl();
            }
        }

        /// <summary>
        /// 认购通知逐个处理，项目的认购金额与剩余份数不会被同时改写
        /// </summary>
        private static readonly object NotifyLock = new object();

        /// <summary>
        /// 普通的通知方法
        /// </summary>
        /// <returns></returns>
        private ActionResult CommonNotifyUrl()
        {
            try
            {
                // Request[...] reads the value from either the query string or the posted form.
                string Phonenumber = Request["phonenumber"];//手机号
                Logger.Debug("手机号=" + Phonenumber);
                if (string.IsNullOrEmpty(Phonenumber))
                {                   
                    return Json(new ZCZJResult("", "", false,"手机号码不能为空"));
                }
                string ProjectId = Request["projectid"];
                Logger.Debug("项目id=" + ProjectId);
                int outnum = 0;
                // A non-numeric or missing id returns before any project lookup.
                if (!int.TryParse(ProjectId, out outnum))
                {

                    return Json(new ZCZJResult(ProjectId.ToString(), "0.00", false, "项目id不正确"));
                }
                // AppendData is cast with as, so a missing project or a result of another type
                // gives null, which is handled next.
                var project = _ZcProject.GetProjectItemById(Convert.ToInt32(outnum)).AppendData as ZCProjects;
                if (project == null)
                {
                    return Json(new ZCZJResult(ProjectId.ToString(), "0.00", false, "项目不存在"));
                }

                string Amount = Request["amount"];//认购金额
                Logger.Debug("金额=" + Amount);
                decimal outall;
                // The amount must parse as a decimal and be greater than zero before the signature
                // is checked.
                if (!decimal.TryParse(Amount, out outall))
                {                   
                    return Json(new ZCZJResult(ProjectId.ToString(), "0.00", false, "认购金额不正确"));

                }
                if (outall <= 0)
                {
                    return Json(new ZCZJResult(ProjectId.ToString(), "0.00", false, "认购金额必须大于0"));
                }

                string Fullname = Request["fullname"];//姓名
                Logger.Debug("姓名=" + Fullname);
                string Idnumber = Request["idnumber"];//身份证号
                Logger.Debug("身份证号=" + Idnumber);
                string RequestSign = Request["sign"];//传过来的签名
                Logger.Debug("接收签名=" + RequestSign);
                // The signed text is the customer number, phone, project id, raw amount string and
                // id number, in that order; the full name is not covered. The amount is used
                // exactly as sent, so "100" and "100.00" give different signatures.
                string Key = "YOUR_CUSTOMER_NO";//客户号
                string Su_ck = Key + Phonenumber + ProjectId + Amount + Idnumber;

                Su_ck = ZCZJResult.GenSign(Su_ck, "YOUR_SIGN_KEY");
                Logger.Debug("自己签名=" + Su_ck);
                // Exact, case-sensitive string comparison with the posted sign value.
                if (Su_ck != RequestSign)
                {                   
                    return Json(new ZCZJResult(ProjectId.ToString(), "0.00", false, "签名错误"));

                }

                // The phone number serves as the user name; if no user exists, one is created and
                // then looked up again.
                var useritem = _AccountUserSite.GetUserByName(Phonenumber).AppendData as Users;
                if (useritem == null)
                {
                    //添加该用户,用户不存在则添加用户
                    CommonAddUser(Phonenumber, Idnumber, Fullname);
                    useritem = _AccountUserSite.GetUserByName(Phonenumber).AppendData as Users;
                    if (useritem != null)
                    {
                        Logger.Debug("用户信息：" + useritem.Id + "\n用户手机号：" + useritem.Mobile + "\n用户真实名字：" + useritem.RealName);
                    }
                }
                decimal zcprojectprice = Convert.ToDecimal(Amount);

                // Rejects only when a share price is set and the amount is below it; with price
                // 100, an amount of 50 is refused and 100 passes.
                if ((zcprojectprice < (project.ProjectSingleMoney ?? 0)) && project.ProjectSingleMoney != null)//如果认购金额不够认购1份
                {                  
                    return Json(new ZCZJResult(ProjectId.ToString(), "0.00", false, "金额不够认购一份,认购失败"));

                }
                var bookitem = new BookProject();
                bookitem.UserId = useritem.Id;
                bookitem.BookMoney = Convert.ToDecimal(Amount);//预约金额
                bookitem.ProjectId = project.Id;
                bookitem.ProjectStatus = (int)ZcProjectStatus.可以众筹;

                bookitem.Source = "众筹之家-大股东";
                // Shares are amount divided by price, rounded by Convert.ToInt32 to the nearest
                // whole number with ties to even: 250/100 gives 2, 350/100 gives 4.
                bookitem.BookNum = Convert.ToInt32(Convert.ToDecimal(Amount) / project.ProjectSingleMoney);//预约份数
                // Checked against remaining shares while still inside the lock, so nothing can
                // lower the remainder between this check and the decrement below.
                if (bookitem.BookNum > project.ProjectResidueAmount)//认购份数超过剩余份数
                {
                    return Json(new ZCZJResult(ProjectId.ToString(), "0.00", false, "剩余份数不足,认购失败"));
                }
                // New bookings are stored with IsBook false; the listing below fetches bookings
                // with the same flag.
                bookitem.IsBook = false;
                bookitem.AddTime = DateTime.Now;
                BookProject ent = bookitem;
                var act = _IBookProjectSite.InsertBookProject(ent);
                // Project totals change only after the booking insert succeeds; a failed insert
                // leaves the project untouched.
                if (act.ResultType == OperationResultType.Success)
                {
                    //减去项目的认购份数
                    project.ProjectMoney += Convert.ToDecimal(Amount);//项目认购金额
                    Logger.Debug("大股东认购前的剩余份数：" + project.ProjectResidueAmount);
                    //投资份数
                    project.ProjectResidueAmount = (project.ProjectResidueAmount - Convert.ToInt32(Convert.ToDecimal(Amount) / project.ProjectSingleMoney));//计算剩余可投资的份数
                    Logger.Debug("大股东认购后的剩余份数：" + project.ProjectResidueAmount);
                    Logger.Debug("大股东认购份数：" + Convert.ToInt32(Convert.ToDecimal(Amount) / project.ProjectSingleMoney));
                    // Saves the new ProjectMoney and ProjectResidueAmount.
                    _ZcProject.ProjectAct(project);
                    //计算该项目金额
                    var bookBooks = _IBookProjectSite.GetUserBookProject(project.Id, false).AppendData as List<BookProject>;
                    string BookAllMoeny = string.Empty;
                    // With no bookings the reported amount stays an empty string; otherwise it is
                    // the sum of their BookMoney plus ProjectInvestor, e.g. bookings of 300 and
                    // 200 plus 1000 give "1500".
                    if (bookBooks.Count > 0)
                    {
                        BookAllMoeny = (bookBooks.Sum(m => m.BookMoney) + project.ProjectInvestor).ToString();
                    }
                    Logger.Debug("同步金额：" + BookAllMoeny + "\n同步时间：" + DateTime.Now + "\n同步项目Id：" + project.Id);
                    // Unlike the failure results, this one carries the project's total and the
                    // message "success".
                    return Json(new ZCZJResult(project.Id.ToString(), BookAllMoeny, false, "success"));
                }
                else
                {                   
                    return Json(new ZCZJResult(ProjectId.ToString(), "0.00", false, "认购失败请重试"));
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged; control then reaches the generic failure
                // result below.
                Logger.Debug("错误信息：" + ex.Message);
            }
            return Json(new ZCZJResult("", "0.00", false, "认购失败请重试"));
        }

        /// <summary>
        /// 通用登录并且添加用户的方法
        /// </summary>
        /// <param name="phonenumber">手机号</param>
        /// <param name="idnumber">身份证号</param>
        /// <param name="fullname">姓名</param>
        private void CommonAddUser(string phonenumber, string idnumber, string fullname)
        {

            // Name, Tel and Mobile are all the phone number; the password is the MD5 of a random
            // GUID, so no one is given it; the nickname gets a random suffix from 0 to 998; the
            // account is flagged as mobile-linked and real-name verified.
            Users userinfo = new Users()
            {
                Name = phonenumber,
                RealName = fullname,
                Age = 0,
                Address = "",
                Tel = phonenumber,
                Password = EncryptionHelper.StringToMD5(Guid.NewGuid().ToString("N"), 32),
                IDNum = idnumber,
                Photo = "",
                SexNum = 1,
                IsEmail = false,
                IsMobile = true,
                IsRealName = true,
                IDType = "身份证",
                NickName = "bnzt_zczj" + new Random().Next(999),
                IDImg = "",
                IDImgReverse = "",
                Hail = "",
                RegisteredResidence = "",
                TotalMoney = 0,
                AvailableMoney = 0,
                TestMoney = 0,
                FrozenMoney = 0,
                Interest = 0,
                Income = 0,
                RegisterAward = 0,
                InvestAward = 0,
                Credit = 0,
                Quota = 0,
                QuotaLeft = 0,
                LoanMoney = 0,
                RepaymentMoney = 0,
                NoRepaymentMoney = 0,
                GainAdress = "",
                GainTel = "",
                GainCode = "",
                PeopleIntroduce = "",
                RegTime = "",
                InvitationCode = "",
                RegPlatform = 0,
                SitePayMoney = 0,
                UserLeavl = 0,
                CompanyOrSingle = 0,
                CompanyName = "",
                TakeMoneyPassword = "",
                PayPassword = "",
                StatusNum = (int)SiteBasicEnum.Normal,
                UpExtendUserId = 0,
                RegIp = "",
                UType = (int)SiteEnum.UsersUserType.PingTai,
                IsPay = false,
                UserPoint = 0,
                CheckTime = DateTime.Now,
                CheckPeople = 0,
                Mobile = phonenumber,
                Source = "众筹之家-大股东",
            };
            // Saves the user before the UserInfo record, which refers to it.
            _AccountUserSite.UserAct(userinfo);

            Users ent = userinfo;
            UserInfo entInfo = new UserInfo();
            entInfo.Id = Guid.NewGuid();
            // Links the UserInfo to the user through ent.Id, read as it stands after UserAct
            // returns.
            entInfo.UsersId = ent.Id;
            UserInfo UserinfoEnt = entInfo;
            _AccountUserSite.UserinfoAct(UserinfoEnt);
        }
    }
}
