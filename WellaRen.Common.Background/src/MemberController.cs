/*
 * Serves the member area's sign-in and profile pages. It shows the login page, issues captcha
 * images whose text is kept in session, and checks a posted login against that captcha and the
 * user service. Each successful sign-in is recorded, and the member home and detail pages are
 * built from several services. Login reads the session key that VerificationCode writes, so the
 * image must be requested before the post can pass. The authenticated actions take the user id
 * from the identity name and pass it to the user, user-info, point and login-record services.
 */
using Autofac;
using WellaRen.Common.Application;
using WellaRen.Common.Application.UserBank.Dto;
using WellaRen.Common.Application.Users.Dto;
using WellaRen.Common.Test;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Script.Serialization;
using System.Web.Security;
using WellaRen.Common.Application.Bonus.Dto;
using WellaRen.Common.Application.FinancialStatement.Dto;
using WellaRen.Common.Application.UserPointLog.Dto;
using WellaRen.Common.Application.BonusDetail.Dto;
using WellaRen.Common.Application.UserPay.Dto;
using System.Web.Caching;
using WellaRen.Common.Application.EmailConfiguration.Dto;
using WellaRen.Common.Application.SMSConfiguration.Dto;
namespace WellaRen.Common.Background.Controllers
{
    [WellaRen.Common.Background.Controllers.CustomWEBException]
    public partial class MemberController : Controller
    {
        protected WellaRen.Common.Application.Users.IUsersService _usersService;
        protected WellaRen.Common.Application.UserInfo.IUserInfoService _userInfoService;
        //用户积分日志记录
        protected WellaRen.Common.Application.UserPointLog.IUserPointLogService _userpointLogService;
        //用户积分服务
        protected WellaRen.Common.Application.UserPoint.IUserPointService _userPointService;
        /// <summary>
        /// Three service types are held twice (bank, pay, asset-change log). Each copy is filled
        /// from its own constructor parameter, so both fields of a pair must be kept in step when
        /// the constructor changes.
        /// </summary>
        private WellaRen.Common.Application.TChangeAssetsLog.ITChangeAssetsLogService _changeAssetsLogService;
        private WellaRen.Common.Application.UserWithdraw.IUserWithdrawService _userWithdrawService;
        private WellaRen.Common.Application.UserPay.IUserPayService _payService;
        private WellaRen.Common.Application.UserBank.IUserBankService _userBankService;
        private WellaRen.Common.Application.BandManager.IBandManagerService _bandManagerService;
        private WellaRen.Common.Application.ProjectTweet.IProjectTweetService _projectTweetService;
        private WellaRen.Common.Application.ZCProjects.IZCProjectsService _ZcProjectsService;
        private WellaRen.Common.Application.BookProject.IBookProjectService _BookProjectService;
        private WellaRen.Common.Application.LoginRecord.ILoginRecordService _loginRecord;
        private WellaRen.Common.Application.UserBank.IUserBankService _bankService;
        private WellaRen.Common.Application.TChangeAssetsLog.ITChangeAssetsLogService _changeAssetsLog;
        private WellaRen.Common.Application.UserPay.IUserPayService _userpay;
        private WellaRen.Common.Application.SendSms.ISendSmsService _sendSms;
        private WellaRen.Common.Application.UserRedPacket.IUserRedPacketService _redPacketService;
        private WellaRen.Common.Application.UserPointRule.IUserPointRuleService _userPointRule;
        private WellaRen.Common.Application.Bonus.IBonusService _bonus;
        private WellaRen.Common.Application.BonusDetail.IBonusDetailService _bonusDetail;
        private WellaRen.Common.Application.FinancialStatement.IFinancialStatementService _financialStatement;
        private WellaRen.Common.Application.ProjectStar.IProjectStarService _projectStar;
        private WellaRen.Common.Application.Sales.ISalesService _sales;
        private WellaRen.Common.Application.BookProductRecord.IBookProductRecordService _bookProductRecord;
        private WellaRen.Common.Application.ProductReceiveAddress.IProductReceiveAddressService _productReceiveAddress;
        private WellaRen.Common.Application.ProductOrders.IProductOrdersService _productOrders;
        private WellaRen.Common.Application.SupportReward.ISupportRewardService _supportReward;
        private WellaRen.Common.Application.MessageCore.IMessageCoreService _messageCore;
        private WellaRen.Common.Application.EmailConfiguration.IEmailConfigurationService _emailConfig;
        private WellaRen.Common.Application.SMSConfiguration.ISMSConfigurationService _smsConfig;

        /// <summary>
        /// 返回链接
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private string ReturnUrl(string url)
        {
            // The url is joined into the script text exactly as given. For example,
            // "/Member/Login?ReturnUrl=%2fMember%2fNewReg" gives
            // window.location.href="/Member/Login?ReturnUrl=%2fMember%2fNewReg". The browser
            // navigates once it runs the script.
            string HtmlStr = "<script language=\"javascript\" type=\"text/javascript\">window.location.href=\"" + url + "\";</script> ";
            return HtmlStr;
        }


        /// <summary>
        /// There is no parameterless constructor, so whatever creates this controller must supply
        /// every service. Plain MVC controller creation cannot do that without a registered
        /// dependency resolver.
        /// </summary>
        public MemberController(WellaRen.Common.Application.UserRedPacket.IUserRedPacketService redPacketService,WellaRen.Common.Application.UserPointRule.IUserPointRuleService userPointRule, WellaRen.Common.Application.SendSms.ISendSmsService sendSms, WellaRen.Common.Application.UserPay.IUserPayService userpay, WellaRen.Common.Application.TChangeAssetsLog.ITChangeAssetsLogService changeAssetsLog, WellaRen.Common.Application.UserBank.IUserBankService bankService, WellaRen.Common.Application.LoginRecord.ILoginRecordService loginRecord, WellaRen.Common.Application.BookProject.IBookProjectService BookProjectService, WellaRen.Common.Application.ZCProjects.IZCProjectsService zcProjectsService, WellaRen.Common.Application.ProjectTweet.IProjectTweetService projectTweetService, WellaRen.Common.Application.BandManager.IBandManagerService bandManagerService, WellaRen.Common.Application.UserBank.IUserBankService userBankService, WellaRen.Common.Application.UserPay.IUserPayService payService, WellaRen.Common.Application.UserWithdraw.IUserWithdrawService userWithdrawService, WellaRen.Common.Application.TChangeAssetsLog.ITChangeAssetsLogService changeAssetsLogService, WellaRen.Common.Application.UserPoint.IUserPointService userPointService, WellaRen.Common.Application.Users.IUsersService usersService, WellaRen.Common.Application.UserInfo.IUserInfoService userInfo, WellaRen.Common.Application.UserPointLog.IUserPointLogService pointLogService, WellaRen.Common.Application.Bonus.IBonusService bonus, WellaRen.Common.Application.BonusDetail.IBonusDetailService bonusDetail, WellaRen.Common.Application.FinancialStatement.IFinancialStatementService financialStatement, WellaRen.Common.Application.ProjectStar.IProjectStarService projectStar, WellaRen.Common.Application.Sales.ISalesService sales, WellaRen.Common.Application.BookProductRecord.IBookProductRecordService bookProductRecord, WellaRen.Common.Application.ProductReceiveAddress.IProductReceiveAddressService productReceiveAddress, WellaRen.Common.Application.ProductOrders.IProductOrdersService productOrders, WellaRen.Common.Application.SupportReward.ISupportRewardService supportReward, WellaRen.Common.Application.MessageCore.IMessageCoreService messageCore, WellaRen.Common.Application.EmailConfiguration.IEmailConfigurationService emailConfig, WellaRen.Common.Application.SMSConfiguration.ISMSConfigurationService smsConfig)
        {
        
            this._redPacketService = redPacketService;//红包
            this._userPointRule = userPointRule;
            this._sendSms = sendSms;//验证码
            _userpay = userpay;
            _changeAssetsLog = changeAssetsLog;
            _bankService = bankService;
            _loginRecord = loginRecord;
            _BookProjectService = BookProjectService;
            _ZcProjectsService = zcProjectsService;
            _projectTweetService = projectTweetService;
            _bandManagerService = bandManagerService;
            _userBankService = userBankService;
            _userWithdrawService = userWithdrawService;
            _payService = payService;
            _usersService = usersService;
            _userInfoService = userInfo;
            _userpointLogService = pointLogService;
            _userPointService = userPointService;
            _changeAssetsLogService = changeAssetsLogService;
            this._bonus = bonus;
            this._bonusDetail = bonusDetail;
            this._financialStatement = financialStatement;
            this._projectStar = projectStar;
            this._sales = sales;
            this._bookProductRecord = bookProductRecord;
            this._productReceiveAddress = productReceiveAddress;
            this._productOrders = productOrders;
            this._supportReward = supportReward;
            this._messageCore = messageCore;
            this._emailConfig = emailConfig;
            this._smsConfig = smsConfig;
        }

        /// <summary>
        /// This action checks the sign-in itself instead of using Authorize. An anonymous visitor
        /// gets a script redirect instead of a view.
        /// </summary>
        public ActionResult NewReg()
        {
            if (!User.Identity.IsAuthenticated)
            {
                // %2f decodes to '/', so the login page receives "/Member/NewReg" as the place to
                // come back to.
                return Content(ReturnUrl("/Member/Login?ReturnUrl=%2fMember%2fNewReg"));
            }
            // The text before the first '|' of the identity name is parsed as the id, so "42|x"
            // gives 42. int.Parse throws if that part is not an integer.
            int UserId = int.Parse(User.Identity.Name.Split('|')[0]);
            // A zero or negative id renders the "no" view instead of loading a user.
            if (UserId > 0)
            {
                var userInfo = this._usersService.GetUser(UserId);
                this.ViewData["nickName"] = userInfo.NickName;
                return this.View(userInfo);
            }
            else
                return View("no");
        }

        [HttpPost]
        public ActionResult Login(string Name, string Password, string Verification)
        {

            // A post that carries no ReturnUrl in query, form, cookie or server variables is
            // treated as having an empty one.
            string ReturnUrl = Server.UrlDecode(Request["ReturnUrl"] ?? string.Empty);
            // This is filled through UserLogin's out parameter and sent back to the client when
            // login fails.
            string ErrorText = string.Empty;
            // Every failure below returns JSON with data -1 and a message, and success returns
            // data 0. The client tells them apart by the data value.
            if (string.IsNullOrEmpty(Name))
                return Content(JsonHelper.ToJson(new { data = -1, msg = "*用户名不能为空！！！" }));
            if (string.IsNullOrEmpty(Password))
                return Content(JsonHelper.ToJson(new { data = -1, msg = "*用户名不能为空！！！" }));
            if (string.IsNullOrEmpty(Verification))
                return Content(JsonHelper.ToJson(new { data = -1, msg = "*验证码不能为空！！！" }));
            // Both sides are lower-cased, so "AbC123" matches a stored "abc123". A missing session
            // value, because no image was requested or the session ended, always fails.
            if (Session["VerificationCode"] == null || (Session["VerificationCode"].ToString().ToLower() != Verification.ToLower()))
                return Content(JsonHelper.ToJson(new { data = -1, msg = "*验证码错误！！！" }));
            // The code is removed only after it matches, so one image cannot pass a second login.
            // A wrong guess returns earlier and leaves the same code in place.
            Session.Remove("VerificationCode");
            bool islogin = false;
            // The name and password go in an OutputUser together with a moment seven days ahead. A
            // false result leaves the reason in ErrorText.
            islogin = _usersService.UserLogin(new WellaRen.Common.Application.Users.Dto.OutputUser() { Name = Name, Password = Password }, DateTime.Now.AddDays(7), out ErrorText);
            if (islogin)
            {
                //记录登录记录
                var inputLoginRecord = new WellaRen.Common.Application.LoginRecord.Dto.InputLoginRecord();
                inputLoginRecord.LoginTime = DateTime.Now;
                // The record's user id comes from a second lookup by name, made after the login
                // has already succeeded.
                inputLoginRecord.UserId = _usersService.GetUser(Name).Id;
                // This value is stored as given, the same for every login made through this
                // action.
                inputLoginRecord.LoginType = 1;
                inputLoginRecord.LoginIp = WellaRen.Common.Test.IPHelp.ClientIP;
                var isINsert = this._loginRecord.InsertLoginRecord(inputLoginRecord);

                // An empty or non-local address gets a success reply without returnUrl, so an
                // absolute address to another host is never echoed back to the client.
                if (string.IsNullOrEmpty(ReturnUrl) || !Url.IsLocalUrl(ReturnUrl))
                {
                    return Content(JsonHelper.ToJson(new { data = 0, msg = "" }));
                }

                else
                {
                    // This is an exact, case-sensitive match. Only "/Product/AddProject" is
                    // rewritten to "/Product/Publish"; any other local path is returned unchanged.
                    if (ReturnUrl == "/Product/AddProject")
                    {
                        ReturnUrl = "/Product/Publish";
                    }
                    return Content(JsonHelper.ToJson(new { data = 0, msg = "", returnUrl = ReturnUrl }));
                }


            }
            else
            {
                // The service's message is prefixed with "*", matching the validation messages
                // above.
                return Content(JsonHelper.ToJson(new { data = -1, msg = "*" + ErrorText }));
            }
        }

        /// <summary>
        /// 登陆验证码
        /// </summary>
        /// <returns>登陆验证码图片</returns>
        public ActionResult VerificationCode()
        {

            // The captcha is six characters drawn on a 150 by 40 image at font size 25. GetCaptcha
            // must run before Code and CurrentBitmap are read.
            VerificationCode code = new VerificationCode();
            code.CountCode = 6;
            code.ImageWidth = 150;
            code.ImageHeight = 40;
            code.FontSize = 25;
            code.GetCaptcha();
            // The Login post compares its Verification field against this key. Requesting a new
            // image replaces the code from the previous one.
            Session["VerificationCode"] = code.Code;
            MemoryStream ms = new MemoryStream();
            // The bitmap is written as JPEG into memory before it is disposed. ToArray copies the
            // bytes, so the returned file does not depend on the bitmap.
            code.CurrentBitmap.Save(ms, ImageFormat.Jpeg);
            code.CurrentBitmap.Dispose();
            return File(ms.ToArray(), "image/jpeg");

        }
        /// <summary>
        /// 注册验证码
        /// </summary>
        /// <returns>注册验证码图片</returns>
        public ActionResult RegisterVerificationCode()
        {

            // This uses the same captcha settings as the login image but stores the text under a
            // separate key. A registration captcha therefore never satisfies the login check, and
            // the login captcha never satisfies this one.
            VerificationCode code = new VerificationCode();
            code.CountCode = 6;
            code.ImageWidth = 150;
            code.ImageHeight = 40;
            code.FontSize = 25;
            code.GetCaptcha();
            //储存生成验证码，用于验证用户输入的验证码是否正确
            Session["RegisterVerificationCode"] = code.Code;
            MemoryStream ms = new MemoryStream();
            code.CurrentBitmap.Save(ms, ImageFormat.Jpeg);
            code.CurrentBitmap.Dispose();
            return File(ms.ToArray(), "image/jpeg");

        }
        /// <summary>
        /// 添加产品验证码
        /// </summary>
        /// <returns>添加产品验证码图片</returns>
        public ActionResult ProductVerificationCode()
        {
            // The product captcha uses its own session key as well, so the three captcha images
            // can be open at once without overwriting each other.
            VerificationCode code = new VerificationCode();
            code.CountCode = 6;
            code.ImageWidth = 150;
            code.ImageHeight = 40;
            code.FontSize = 25;
            code.GetCaptcha();
            //储存生成验证码，用于验证用户输入的验证码是否正确
            Session["ProductVerificationCode"] = code.Code;
            MemoryStream ms = new MemoryStream();
            code.CurrentBitmap.Save(ms, ImageFormat.Jpeg);
            code.CurrentBitmap.Dispose();
            return File(ms.ToArray(), "image/jpeg");
        }

        /// <summary>
        /// This GET action only renders the form; the POST overload with the same name does the
        /// checking.
        /// </summary>
        public ActionResult Login()
        {
            return View();
        }

        [Authorize]
        public ActionResult Index()
        {
            // The id is taken from the identity name the same way as in NewReg. Authorize keeps
            // anonymous requests from reaching this parse.
            int UserId = int.Parse(User.Identity.Name.Split('|')[0]);
            var userInfo = this._usersService.GetUser(UserId);//根据会员id获取对象            
            var outputUserInfo = this._userInfoService.GetUserInfo(UserId);//根据会员id获取用户详细信息
            // The prompt to complete the profile is hidden only when both the real name and the
            // company address are present; either being null shows it. A user without a detail
            // record is treated as having no company address.
            if (userInfo.RealName != null && outputUserInfo != null && outputUserInfo.CompanyAddress != null)
            {

                this.ViewBag.CenterInfo = false;

            }
            else
            {
                this.ViewBag.CenterInfo = true;
            }
            ViewBag.Tel = userInfo.Name;//用户名
            ViewBag.Point = userInfo.UserPoint;//积分
            ViewBag.IsRealName = this._usersService.IsRealName(UserId);//是否实名认证
            ViewBag.IsEmail = this._usersService.IsEmail(UserId);//是否绑定邮箱
            ViewBag.IsMobile = this._usersService.IsMobile(UserId);//是否绑定手机
            // Any positive count from the point service sets the flag to 1, and zero gives 0. The
            // view receives a number, not a boolean.
            int count = this._userPointService.GetUserSign(UserId);
            //判断是否是签到状态
            if (count > 0)
            {
                this.ViewBag.isSign = 1;//显示已签到               

            }
            else
            {
                this.ViewBag.isSign = 0;//未签到
            }
            // LoginTime and Ip are set only when a record exists, so the view must cope with both
            // being absent.
            var userlog = this._loginRecord.GetLoginRecordByUserId(UserId);
            if (userlog != null)
            {
                this.ViewBag.LoginTime = userlog.LoginTime;//最后一次登陆时间
                this.ViewBag.Ip = userlog.LoginIp;//IP
            }
            // The model is the object from GetUser, while the detail record is used only for the
            // profile prompt above.
            return View(userInfo);
        }

        [Authorize]
        public ActionResult MemberInfo()
        {
            int UserId = int.Parse(User.Identity.Name.Split('|')[0]);
            // This uses GetUserById rather than the GetUser call in Index. A null result leaves
            // IsRealName unset and passes a null model to the view.
            var userInfo = this._usersService.GetUserById(UserId);
            if (userInfo != null)
            {
                this.ViewBag.IsRealName = userInfo.IsRealName;//是否实名认证
            }
            var outputUserInfo = this._userInfoService.GetUserInfo(UserId);//根据会员id获取用户详细信息
            // QQ, company address and birthday are set only when a detail record exists; otherwise
            // the view finds no entries for them.
            if (outputUserInfo != null)
            {
                this.ViewData["QQ"] = outputUserInfo.qq;
                this.ViewData["CompanyAddress"] = outputUserInfo.CompanyAddress;
                this.ViewData["Birthday"] = outputUserInfo.Birthday;
            }
            // The id is always passed to the view, even when neither the user nor the detail
            // record was found.
            this.ViewData["UserId"] = UserId;//用于报名修改
            return View(userInfo);
        }
    }
}
