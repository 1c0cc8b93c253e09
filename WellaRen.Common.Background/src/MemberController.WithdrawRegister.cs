/*
 * Serves the member area's withdrawal page, bank-card management, withdrawal history and two phone
 * registration flows, answering with views, JSON or plain text. The signed-in actions take the
 * user id from the part of the forms-auth name before the first '|'. The POST actions check
 * sign-in themselves and send anonymous callers a script that redirects them to login.
 * Registration reads image-captcha and SMS codes from session keys filled by other actions. It
 * then creates the account, saves an empty profile, logs the user in, adds a red packet, awards
 * points with log entries and may send a welcome SMS, in that order.
 */
using WellaRen.Common.Application.BandManager;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using WellaRen.Common.Application.Users;
using Users = WellaRen.Common.Application.Users;
using UserInfo = WellaRen.Common.Application.UserInfo;
using UserPointLog = WellaRen.Common.Application.UserPointLog;
using UserBank = WellaRen.Common.Application.UserBank;
using MessageCore = WellaRen.Common.Application.MessageCore;

namespace WellaRen.Common.Background.Controllers
{
    public partial class MemberController : Controller
    {
        /// <summary>
        /// 提现
        /// </summary>
        /// <returns></returns>
        [Authorize]
        public ActionResult Withdraw()
        {
            //得到Id
            int UserId = int.Parse(User.Identity.Name.Split('|')[0]);

            //通过Id得到用户信息
            Users.Dto.OutputUser model = _usersService.GetUser(UserId) ?? new Users.Dto.OutputUser();

            //通过Id得到银行卡数据
            var userBank = _userBankService.GetUserBank(UserId);
            
            //得到默认银行卡的银行名称
            if (userBank != null)
            {
                // The card from GetUserBank goes to the view as it is; with no card, neither
                // myBank nor bankReplace is set.
                ViewBag.myBank = userBank;

                //得到银行卡号后四位
                var bankReplace = userBank.BankNum.Substring(userBank.BankNum.Length - 4, 4);
                // The view gets a fixed run of asterisks plus the last four characters taken
                // above, so a number ending in 7890 shows as asterisks then 7890; a BankNum
                // shorter than four characters makes that Substring throw.
                ViewBag.bankReplace = "***********"+bankReplace;

            }


            //返回视图
            return View(model);
        }

        /// <summary>
        /// 银行卡列表
        /// </summary>
        /// <returns></returns>
        [Authorize]
        public ActionResult UserBank()
        {
            //得到用户的Id
            int UserId = int.Parse(User.Identity.Name.Split('|')[0]);

            //查询该用户的所有银行信息
            int Count = 0;
            // Passes 1 and 30 as the service's paging arguments; the service fills Count.
            var model = _userBankService.GetUserBanks(UserId, 1, 30, out Count);

            //返回
            return View(model);
        }

        /// <summary>
        /// 删除银行卡
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult DelUserBank(int id)
        {
            //用户是否已登陆
            if (!User.Identity.IsAuthenticated)
            {
                // Without [Authorize], sign-in is checked here, and the reply is a script string
                // that leads to login and back to the card list, not an HTTP redirect.
                return Content(ReturnUrl("/Member/Login?ReturnUrl=%2fMember%2fUserBank"));
            }

            //得到用户的Id
            int UserId = int.Parse(User.Identity.Name.Split('|')[0]);
            //删除银行卡
            bool result = _userBankService.DelBank(id, UserId);
            //是否删除成功
            if (result)
            {
                // The reply is the plain text true or false; DelBank receives the card id first
                // and the signed-in user id second.
                return Content("true");
            }
            else
            {
                // A false from DelBank gives the text false with no reason attached.
                return Content("false");
            }
            
        }
        /// <summary>
        /// 设置银行卡为默认值
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult SetUserBankDefault(int id)
        {
            //用户是否已登陆
            if (!User.Identity.IsAuthenticated)
            {
                // Same script redirect as DelUserBank, back to the card list.
                return Content(ReturnUrl("/Member/Login?ReturnUrl=%2fMember%2fUserBank"));
            }

            //得到Id
            int UserId = int.Parse(User.Identity.Name.Split('|')[0]);
            //设置为默认值
            bool result = _userBankService.SetDefaule(UserId, id);

            // SetDefaule takes the user id first and the card id second, the reverse of DelBank's
            // order.
            if (result)
            {
                // Plain text true or false, as in DelUserBank.
                return Content("true");
            }
            else
            {
                return Content("false");
            }
        }
        /// <summary>
        /// 添加银行卡
        /// </summary>
        /// <returns></returns>
        [Authorize]
        public ActionResult AddUserBank()
        {
            //得到所有银行数据
            ViewBag.BandList = _bandManagerService.GatAllBankList();

            // BandList carries every bank from GatAllBankList for the page's choice; the POST
            // action receives the chosen BankId.
            return View();
        }

        /// <summary>
        /// 添加用户账号
        /// </summary>
        /// <param name="userBank"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult AddUserBank(UserBank.Dto.InputAndOutputUserBank userBank)
        {
            //用户输出的错误信息
            object data = null;

            // The repeated card number is read from the raw form, and this check runs before the
            // sign-in check, so an anonymous post with mismatched numbers gets the JSON error, not
            // the redirect.
            string bankNum2 = Request.Form["BankNum2"];

            // A missing BankNum2 fails even when BankNum is also missing; two equal empty strings
            // pass here and are caught by the empty-number check below.
            if (bankNum2 == null||userBank.BankNum!=bankNum2)
            {
                // Each error reply has flag -1, a message and the id of the form field the page
                // should mark.
                data = new { flag = -1, message = "*两次输入的卡号不一致！！！", id = "BankNum2" };
                return Content(Test.JsonHelper.ToJson(data));

            }

            //用户是否已经登陆
            if (!User.Identity.IsAuthenticated)
            {
                // Anonymous posts whose numbers match are sent to login and back to the add page.
                return Content(ReturnUrl("/Member/Login?ReturnUrl=%2fMember%2fAddUserBank"));
            }

            //验证用户输入是否正确
            string msg = "";

            // Checks run in the order bank, address, number present, number numeric, and only the
            // first failure is reported.
            if (userBank.BankId <= 0)
            {
                data = new { flag = -1, message = "*银行名称不能为空！！！", id = "BankId" };
                return Content(Test.JsonHelper.ToJson(data));

            }
            else if (string.IsNullOrEmpty(userBank.BankAdress))
            {
                data = new { flag = -1, message = "*开户行地址不能为空！！！", id = "BankAdress" };
                return Content(Test.JsonHelper.ToJson(data));

            }
            else if (string.IsNullOrEmpty(userBank.BankNum))
            {
                data = new { flag = -1, message = "*卡号不能为空！！！", id = "BankNum" };
                return Content(Test.JsonHelper.ToJson(data));

            }
            else if (!Test.Validator.IsNumber(userBank.BankNum))
            {
                data = new { flag= -1, message = "*卡号只能是数字！！！", id="BankNum" };
                return Content(Test.JsonHelper.ToJson(data));
            }

            //通过银行Id得到银行名称
            userBank.BankName = _bandManagerService.GetBandName(userBank.BankId);

            //得到用户Id
            int UserId = int.Parse(User.Identity.Name.Split('|')[0]);

            // The owner is set to the signed-in user and BankName is looked up from BankId, so
            // posted values for either are replaced.
            userBank.UserId = UserId;
            //添加银行账号
            bool result = _userBankService.AddUserBank(userBank, out msg);
            if (!result)
            {
                // A failed add returns the service's msg with no field id.
                data = new { flag = -1, message =msg};
             
                
            }
            else
            {
                // flag 100 marks success for the page.
                data = new { flag = 100 };

                Users.Dto.InputUsers input = new Users.Dto.InputUsers()
                {
                    Id = UserId,
                    IsPay = true
                };
                // The field list names IsPay as the only column to update; the reply does not
                // depend on this call's result.
                _usersService.UpdateUser(input, new List<string>{"IsPay"});

                
            }
            // Both branches reply through this single line.
            return Content(Test.JsonHelper.ToJson(data));
        }

        /// <summary>
        /// 提现记录
        /// </summary>
        /// <returns></returns>
        [Authorize]
        public ActionResult WithdrawRecord()
        {
          
            ///返回
            return View();
        }
        /// <summary>
        /// 提现查询
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult WithdrawRecordList(int page,int size,string start_time,string end_time)
        {
            if (!User.Identity.IsAuthenticated)
            {
                // The redirect returns to the record page, not to this list action.
                return Content(ReturnUrl("/Member/Login?ReturnUrl=%2fMember%2fWithdrawRecord"));
            }
            //验证输入
            DateTime strD = Convert.ToDateTime("1970-01-01");
            // With no bounds given, the range runs from the fixed start date above to the moment
            // of the call.
            DateTime endD = DateTime.Now;
            if (!string.IsNullOrEmpty(start_time))
            {
                // Convert.ToDateTime throws on text it cannot parse; a time of day given in
                // start_time is kept.
                strD = Convert.ToDateTime(start_time);
            }
            if (!string.IsNullOrEmpty(end_time))
            {
                // The end date covers its whole day: any time on day D becomes D at 23:59:59 by
                // taking the date, adding one day and subtracting one second.
                endD = Convert.ToDateTime(end_time).Date.AddDays(1).AddSeconds(-1);
            }

            int Count = 0;

            //得到Id
            int UserId = int.Parse(User.Identity.Name.Split('|')[0]);

            //通过参数得到提现列表
            var list = _userWithdrawService.GetUserWithdraw(UserId, page, size, strD, endD, out Count);

            //总条数
            ViewBag.Count = Count;

            //返回数据
            return View(list);
        }
        // GET: /Member/

        /// <summary>
        /// 用户注册界面
        /// </summary>
        /// <returns></returns>
        public ActionResult Register()
        {
            return View();
        }

        public ActionResult XuanChuanRegister()
        {
            // Only the first eight projects from GetHotProjects are passed, in the order the
            // service returns them.
            ViewData["HotProjects"] = _ZcProjectsService.GetHotProjects().Take(8).ToList();

            return View();
        }

        /// <summary>
        /// 用户注册 -- 手机端
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="Password"></param>
        /// <param name="Verification"></param>
        /// <param name="VerificationCode"></param>
        /// <returns></returns>
        public ActionResult RegisterData(string Name, string Password, string Verification, string VerificationCode, string InvitationCode)
        {
            // obj is the success reply, flag 0 with an empty message; every failure returns flag
            // -1 with a message.
            object obj = new { flag = 0, message = "" };
            //数据验证
            if (string.IsNullOrEmpty(Name))
            {
                // Empty-field checks run first, and each ends the request at the first missing
                // field.
                return Content(Test.JsonHelper.ToJson(new { flag = -1, message = "*用户名不能为空！！！" }));
            }
            else if (string.IsNullOrEmpty(Password))
            {
                return Content(Test.JsonHelper.ToJson(new { flag = -1, message = "*密码不能为空！！！" }));
            }
            else if (string.IsNullOrEmpty(Verification))
            {
                return Content(Test.JsonHelper.ToJson(new { flag = -1, message = "*手机验证码不能为空！！！" }));
            }
            else if (string.IsNullOrEmpty(VerificationCode))
            {
                return Content(Test.JsonHelper.ToJson(new { flag = -1, message = "*验证码不能为空！！！" }));
            }
            else if (Session["RegisterVerificationCode"] == null || VerificationCode.ToLower() != Session["RegisterVerificationCode"].ToString().ToLower())
            {
                // The image captcha stored by RegisterVerificationCode is compared without regard
                // to case; a session without one fails the same as a wrong entry.
                return Content(Test.JsonHelper.ToJson(new { flag = -1, message = "*验证码不正确！！！" }));
            }
            else if (!Test.Validator.IsMobileNum(Name))
            {
                // The phone format is checked only after both captcha fields.
                return Content(Test.JsonHelper.ToJson(new { flag = -1, message = "*手机号码格式不正确！！！" }));
            }
            //验证短信验证码
            else if (Session["CenterCode"] == null)
            {
                // Session CenterCode must already hold the SMS code; RegisterDataTan reads
                // RegisterCode instead.
                return Content(Test.JsonHelper.ToJson(new { flag = -1, message = "*请先获取验证码！！！" }));
            }
            else if (Session["CenterCode"].ToString() != Verification)
            {
                // A wrong SMS code also discards the image captcha, so the next attempt fails at
                // the captcha check until a new image is fetched.
                Session.Remove("RegisterVerificationCode");
                return Content(Test.JsonHelper.ToJson(new { flag = -1, message = "*验证码错误！！！" }));
            }
            else if (_usersService.IsUserNameRepetition(Name))
            {
                // The service checks for an existing name before the password-length check runs.
                return Content(Test.JsonHelper.ToJson(new { flag = -1, message = "*此号码已经注册！！！" }));
            }
            else if (Password.Length < 6)
            {
                // Six characters is the minimum; no upper limit is checked here.
                return Content(Test.JsonHelper.ToJson(new { flag = -1, message = "*密码长度不够，最小长度为6！！！" }));
            }
            else
            {
                //用户注册
                string msg = "";
                // The nickname joins the prefix, a number from 0 to 998, the text 88 and a number
                // from 0 to 9998; draws of 42 and 7 give the prefix followed by 42887.
                string NickName = "lorlelia_" + new Random().Next(999) + "88" + new Random().Next(9999);
                // The login, pay and withdrawal passwords all start as the same StringToMD5 value
                // of the entered password, and the invitation code is stored as given.
                Users.Dto.OutputUser result = _usersService.UserRegister(new Users.Dto.InputUsers
                {
                    Name = Name,
                    Password = WellaRen.Common.Test.Encrypt.StringToMD5(Password, 32),
                    AddDate = DateTime.Now,
                    PayPassword = WellaRen.Common.Test.Encrypt.StringToMD5(Password, 32),
                    RegIp = Test.IPHelp.ClientIP,
                    TakeMoneyPassword = WellaRen.Common.Test.Encrypt.StringToMD5(Password, 32),
                    InvitationCode=InvitationCode,
                    NickName = NickName
                }, out msg);

                //添加邀请码邀请人积分
                if (result != null)
                {
                    //自动登录
                    string msg1 = "";
                    //初始化用户个人资料
                    UserInfo.Dto.InputUserInfo input = new UserInfo.Dto.InputUserInfo();
                    // A profile carrying only the new user id is saved through UpdateUserInfo.
                    input.UsersId = result.Id;
                    _userInfoService.UpdateUserInfo(input);
                    // Logs in with the unhashed password and without the seven-day expiry the
                    // Login action passes; neither the outcome nor msg1 is checked.
                    _usersService.UserLogin(new Users.Dto.OutputUser { Name = Name, Password = Password }, out msg1);

                    //添加红包
                    _redPacketService.AddUserRedPacket(input.UsersId);
                    // inpu is reused: first for the inviter when there is one, then overwritten
                    // with the new user's id and points.
                    Users.Dto.InputUsers inpu = new Users.Dto.InputUsers();
                    //查询用户
                    Users.Dto.OutputUser user = _usersService.GetUser(result.Id);

                    //查询邀请码用户
                    if (_usersService.IsUserNameRepetition(InvitationCode))
                    {
                        //邀请注册方法
                        int jifen = 20;

                        // The invitation code is treated as an existing user name, and the inviter
                        // is loaded by that name.
                        Users.Dto.OutputUser user1 = _usersService.GetUser(InvitationCode);

                        inpu.Id = user1.Id;

                        // The inviter gains a fixed 20 points, so 100 becomes 120, and the log
                        // below records 100, 20 and 120.
                        inpu.UserPoint = user1.UserPoint + jifen;

                        //积分更新
                        bool isup = _usersService.UpdateUser(inpu, new List<string> { "UserPoint" });

                        if (!isup)
                        {
                            // A failed inviter update ends the request here with the new account
                            // already created and logged in, and without its own register points.
                            return Json("error");
                        }

                        //添加积分日志
                        UserPointLog.Dto.InputUserPointLog inputlog = new UserPointLog.Dto.InputUserPointLog
                        {
                            AddDate = DateTime.Now,
                            BeforePoint = user1.UserPoint,
                            ChangePoint = jifen,
                            EndPoint = user1.UserPoint + jifen,
                            Ext = "邀请好友注册",
                            IsDeleted = false,
                            RuleType = 8,
                            UId = user1.Id,
                            Id = Guid.NewGuid()
                        };
                        // Invitation entries use rule type 8 directly rather than an enum value.
                        _userpointLogService.AddUserPointLog(inputlog);
                    }

                    //新增用户积分规则
                    int changePoint = _userPointRule.GetPointByRule((int)UserPointLog.Dto.RuleType.Register);
                    //注册用户数据

                    inpu.Id = result.Id;
                    // The new user's points come from the user read after the red packet, plus the
                    // Register rule's amount; 0 plus 10 gives 10, logged as 0, 10 and 10.
                    inpu.UserPoint = user.UserPoint + changePoint;
                    //更新
                    bool isupdate = _usersService.UpdateUser(inpu, new List<string> { "UserPoint" });
                    //添加用户记录成功
                    if (!isupdate)
                    {
                        // Same early exit as above; the account remains.
                        return Json("error");
                    }
                    //添加积分日志
                    UserPointLog.Dto.InputUserPointLog input1 = new UserPointLog.Dto.InputUserPointLog
                    {
                        AddDate = DateTime.Now,
                        BeforePoint = user.UserPoint,
                        ChangePoint = changePoint,
                        EndPoint = user.UserPoint + changePoint,
                        Ext = "注册账号",
                        IsDeleted = false,
                        RuleType = (int)UserPointLog.Dto.RuleType.Register,
                        UId = user.Id,
                        Id = Guid.NewGuid()
                    };
                    // The log entry is written only after the update succeeds.
                    _userpointLogService.AddUserPointLog(input1);

                    //通知用户已加入到本站
                    var message = _messageCore.GetMessageCoreByTypeIdAndModeId((int)MessageCore.Dto.RuleType.Messaging, (int)MessageCore.Dto.FeeType.Free);

                    // The welcome SMS depends on the free messaging template being enabled;
                    // registration is complete either way.
                    if (message.IsEnable)
                    {
                        // SMS settings come from the record with id 1.
                        var smsConfig = _smsConfig.GetSMSConfigurationById(1);
                        string enterpriseId = smsConfig.EnterpriseId;
                        string account = smsConfig.Account;
                        string password = smsConfig.PassWord;
                        // The number comes from the saved user's Mobile, not from the Name field.
                        string mobile = result.Mobile;//手机号码
                        string contents = message.Contents;
                        // The template's {0} receives the generated nickname before ParseTags
                        // processes the text.
                        contents = string.Format(contents,result.NickName);
                        contents = WellaRen.Common.Test.Html.ParseTags(contents);
                        string postcontent = contents;
                        StringBuilder sb = new StringBuilder();
                        sb.Append("action=send&userid=" + enterpriseId + "&account=" + account + "&password=" + password + "&mobile=" + mobile + "&content=" + postcontent);
                        // The joined form string is sent as UTF-8 bytes to the configured
                        // Interface address.
                        byte[] postData = Encoding.GetEncoding("UTF-8").GetBytes(sb.ToString());
                        string retrunMsg = SMS.doPostRequest(smsConfig.Interface, postData);
                        string resultArray = retrunMsg;
                        //发送短信

                        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                        // With no resolver, LoadXml fetches no external resources named in the
                        // reply.
                        xmlDoc.XmlResolver = null;
                        // The reply must be well-formed XML, or LoadXml throws after the account
                        // and points are already saved.
                        xmlDoc.LoadXml(resultArray);
                        System.Xml.XmlNodeList xnode = xmlDoc.GetElementsByTagName("message");
                    }

                    // Success returns flag 0 with an empty message.
                    return Content(Test.JsonHelper.ToJson(obj));
                }
                else
                {
                    // A null result from UserRegister returns the msg it filled.
                    return Content(Test.JsonHelper.ToJson(new { flag = -1, message = msg }));
                }
            }
        }

        /// <summary>
        /// 用户注册 -- 
        /// </summary>
        /// <param name="NameTan"></param>
        /// <param name="PasswordTan"></param>
        /// <param name="VerificationTan"></param>
        /// <param name="TanVerification"></param>
        /// <returns></returns>
        public ActionResult RegisterDataTan(string NameTan, string PasswordTan, string VerificationTan, string TanVerification)
        {
            // Follows RegisterData's flow, except that fields carry Tan, the SMS code is read from
            // Session RegisterCode, no invitation code is taken or rewarded, and the nickname is
            // built inline.
            object obj = new { flag = 0, message = "" };
            //数据验证
            if (string.IsNullOrEmpty(NameTan))
            {
                return Content(Test.JsonHelper.ToJson(new { flag = -1, message = "*用户名不能为空！！！" }));
            }
            else if (string.IsNullOrEmpty(PasswordTan))
            {
                return Content(Test.JsonHelper.ToJson(new { flag = -1, message = "*密码不能为空！！！" }));
            }
            else if (string.IsNullOrEmpty(VerificationTan))
            {
                return Content(Test.JsonHelper.ToJson(new { flag = -1, message = "*手机验证码不能为空！！！" }));
            }
            else if (string.IsNullOrEmpty(TanVerification))
            {
                return Content(Test.JsonHelper.ToJson(new { flag = -1, message = "*验证码不能为空！！！" }));
            }
            else if (Session["RegisterVerificationCode"] == null || Session["RegisterVerificationCode"].ToString().ToLower() != TanVerification.ToLower())
            {
                // This captcha failure uses the same text as the SMS mismatch below.
                return Content(Test.JsonHelper.ToJson(new { flag = -1, message = "*验证码错误！！！" }));
            }
            else if (!Test.Validator.IsMobileNum(NameTan))
            {
                return Content(Test.JsonHelper.ToJson(new { flag = -1, message = "*手机号码格式不正确！！！" }));
            }
            //验证短信验证码
            else if (Session["RegisterCode"] == null)
            {
                return Content(Test.JsonHelper.ToJson(new { flag = -1, message = "*请先获取验证码！！！" }));
            }
            else if (Session["RegisterCode"].ToString() != VerificationTan)
            {
                // As in RegisterData, a wrong SMS code discards the image captcha.
                Session.Remove("RegisterVerificationCode");
                return Content(Test.JsonHelper.ToJson(new { flag = -1, message = "*验证码错误！！！" }));
            }
            else if (_usersService.IsUserNameRepetition(NameTan))
            {
                return Content(Test.JsonHelper.ToJson(new { flag = -1, message = "*此号码已经注册！！！" }));
            }
            else if (PasswordTan.Length < 6)
            {
                return Content(Test.JsonHelper.ToJson(new { flag = -1, message = "*密码长度不够，最小长度为6！！！" }));
            }
            else
            {
                //用户注册
                string msg = "";
                Users.Dto.OutputUser result = _usersService.UserRegister(new Users.Dto.InputUsers
                {
                    Name = NameTan,
                    Password = WellaRen.Common.Test.Encrypt.StringToMD5(PasswordTan, 32),
                    AddDate = DateTime.Now,
                    PayPassword = WellaRen.Common.Test.Encrypt.StringToMD5(PasswordTan, 32),
                    RegIp = Test.IPHelp.ClientIP,
                    TakeMoneyPassword = WellaRen.Common.Test.Encrypt.StringToMD5(PasswordTan, 32),
                    NickName = "lorlelia_" + new Random().Next(999) + "88" + new Random().Next(9999)
                }, out msg);

                if (result != null)
                {
                    //自动登录
                    string msg1 = "";
                    //初始化用户个人资料
                    UserInfo.Dto.InputUserInfo input = new UserInfo.Dto.InputUserInfo();
                    input.UsersId = result.Id;
                    _userInfoService.UpdateUserInfo(input);
                    // Same login call as RegisterData, with the unhashed password and an unchecked
                    // result.
                    _usersService.UserLogin(new Users.Dto.OutputUser { Name = NameTan, Password = PasswordTan }, out msg1);

                    //添加红包
                    _redPacketService.AddUserRedPacket(input.UsersId);


                    // Only the new user's points are set through inpu, since this flow has no
                    // inviter step.
                    Users.Dto.InputUsers inpu = new Users.Dto.InputUsers();

                    //查询用户
                    Users.Dto.OutputUser user = _usersService.GetUser(result.Id);

                    //新增用户积分规则
                    int changePoint = _userPointRule.GetPointByRule((int)UserPointLog.Dto.RuleType.Register);
                    //注册用户数据

                    inpu.Id = result.Id;
                    inpu.UserPoint = user.UserPoint + changePoint;
                    //更新
                    bool isupdate = _usersService.UpdateUser(inpu, new List<string> { "UserPoint" });
                    //添加用户记录成功
                    if (!isupdate)
                    {
                        // An early exit here leaves the account created and logged in.
                        return Json("error");
                    }
                    //添加积分日志
                    UserPointLog.Dto.InputUserPointLog input1 = new UserPointLog.Dto.InputUserPointLog
                    {
                        AddDate = DateTime.Now,
                        BeforePoint = user.UserPoint,
                        ChangePoint = changePoint,
                        EndPoint = user.UserPoint + changePoint,
                        Ext = "注册账号",
                        IsDeleted = false,
                        RuleType = (int)UserPointLog.Dto.RuleType.Register,
                        UId = user.Id,
                        Id = Guid.NewGuid()
                    };
                    _userpointLogService.AddUserPointLog(input1);
                    //通知用户已加入到本站
                    var message = _messageCore.GetMessageCoreByTypeIdAndModeId((int)MessageCore.Dto.RuleType.Messaging, (int)MessageCore.Dto.FeeType.Free);

                    if (message.IsEnable)
                    {
                        var smsConfig = _smsConfig.GetSMSConfigurationById(1);
                        string enterpriseId = smsConfig.EnterpriseId;
                        string account = smsConfig.Account;
                        string password = smsConfig.PassWord;
                        // The SMS step matches RegisterData, including the number taken from the
                        // saved user's Mobile.
                        string mobile = result.Mobile;//手机号码
                        string contents = message.Contents;
                        contents = string.Format(contents, result.NickName);
                        contents = WellaRen.Common.Test.Html.ParseTags(contents);
                        string postcontent = contents;
                        StringBuilder sb1 = new StringBuilder();
                        sb1.Append("action=send&userid=" + enterpriseId + "&account=" + account + "&password=" + password + "&mobile=" + mobile + "&content=" + postcontent);
                        byte[] postData = Encoding.GetEncoding("UTF-8").GetBytes(sb1.ToString());
                        string retrunMsg = SMS.doPostRequest(smsConfig.Interface, postData);
                        string resultArray = retrunMsg;
                        //发送短信

                        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                        xmlDoc.XmlResolver = null;
                        xmlDoc.LoadXml(resultArray);
                        System.Xml.XmlNodeList xnode = xmlDoc.GetElementsByTagName("message");
                    }
                    // Success returns flag 0 with an empty message.
                    return Content(Test.JsonHelper.ToJson(obj));
                }
                else
                {
                    return Content(Test.JsonHelper.ToJson(new { flag = -1, message = msg }));
                }
            }
        }

        /// <summary>
        /// 查询用户名是否注册
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ActionResult IsUserNameRepetition(string name)
        {
            // Replies with isuse true when the service reports the name as already taken.
            bool result = _usersService.IsUserNameRepetition(name);

            var reslt = new { isuse = result };
            return Content(Test.JsonHelper.ToJson(reslt));
        }

    }
}
