/*
 * Handles Alipay payments for project support orders: SubmitAlipay builds a signed direct-pay
 * request from an order and writes the resulting HTML straight into the response, while
 * AlipayReturn and AlipayNotify receive Alipay's callbacks and check them with Notify.Verify. The
 * amount always comes from the order's support reward (distribution cost plus support money), so
 * it is computed again on return and compared with what Alipay reports. Only AlipayReturn records
 * a payment. Inside one TransactionScope and under a static lock it marks the order paid, updates
 * the reward counters, the user's frozen money and points, the project total and two logs, then
 * optionally sends an email and an SMS.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Collections.Specialized;
using System.Globalization;
using System.Xml;
using WellaRen.Common.Background.Payment;
using WellaRen.Common.Background.Models;
using WellaRen.Common.Application.ProductOrders;
using WellaRen.Common.Application.ProductOrders.Dto;
using WellaRen.Common.Application.Users;
using WellaRen.Common.Application.SupportReward;
using WellaRen.Common.Application.SupportReward.Dto;
using System.Transactions;
using WellaRen.Common.Application.ZCProjects;
using WellaRen.Common.Application.Users.Dto;
using WellaRen.Common.Application.ZCProjects.Dto;
using WellaRen.Common.Application.TChangeAssetsLog;
using WellaRen.Common.Application.ChangeAssetsLog.Dto;
using WellaRen.Common.Application.UserPointLog;
using WellaRen.Common.Application.UserPointLog.Dto;
using WellaRen.Common.Application.MessageCore;
using WellaRen.Common.Application.MessageCore.Dto;
using WellaRen.Common.Test;
using System.Net.Mail;
using WellaRen.Common.Application.EmailConfiguration;
using WellaRen.Common.Application.EmailConfiguration.Dto;
using WellaRen.Common.Application.ProjectTweet.Dto;
using WellaRen.Common.Application.ProjectTweet;
namespace WellaRen.Common.Background.Controllers
{
    /// <summary>
    /// 付款控制器
    /// </summary>
    public class PaymentController : Controller
    {
        /// <summary>
        /// Injected application services; each one is only read after the constructor runs.
        /// </summary>
        private readonly IUsersService _users;
        private readonly IProductOrdersService _productOrders;
        private IZCProjectsService _zcProjects;
        private ITChangeAssetsLogService _changeAssetsLog;
        private ISupportRewardService _supportReward;
        private IUserPointLogService _userPointLog;
        private IMessageCoreService _messageCore;
        private IProjectTweetService _projectTweet;
        private IEmailConfigurationService _emailConfig;
        /// <summary>
        /// Dependencies are supplied by whatever resolver the MVC application uses; the constructor
        /// just stores them.
        /// </summary>
        public PaymentController(IUsersService users, IProductOrdersService productOrders, ISupportRewardService supportReward, IZCProjectsService zcProjects, ITChangeAssetsLogService changeAssetsLog,IUserPointLogService userPointLog, IMessageCoreService messageCore, IProjectTweetService projectTweet, IEmailConfigurationService emailConfig)
        {
            this._users = users;
            this._productOrders = productOrders;
            this._productOrders = productOrders;
            this._zcProjects = zcProjects;
            _changeAssetsLog = changeAssetsLog;
            _supportReward = supportReward;
            _userPointLog = userPointLog;
            _messageCore = messageCore;
            _projectTweet = projectTweet;
            _emailConfig = emailConfig;
        }
        /// <summary>
        /// Renders the Buy view with no model.
        /// </summary>
        public ActionResult Buy()
        {
            return View();
        }


        /// <summary>
        /// Writes an auto-submitting HTML form instead of returning a view, which is why the action
        /// returns void.
        /// </summary>
        [HttpPost]
        public void SubmitAlipay()
        {

            // A missing or non-numeric orderId leaves orderIdint at 0 because the TryParse result
            // is ignored, and the lookup then runs with id 0.
            string orderId = Request["orderId"];
            int orderIdint;
            int.TryParse(orderId, out orderIdint);

            // The identity name is expected to start with the numeric user id followed by '|'; a
            // name without a number there makes Convert.ToInt32 throw. Passing userId to the order
            // lookup ties the order to the signed-in user.
            int userId = Convert.ToInt32(User.Identity.Name.Split('|')[0]);

            //获取订单
            OutputProductOrders productOrders = _productOrders.GetProductOrdersById(orderIdint, userId);

            //支付金额以订单对应的支持奖励为准
            OutputSupportReward orderReward = _supportReward.GetSupportRewardByRewardId(productOrders.SupportRewardId);
            // The charged amount comes from the reward, not from any value posted by the browser.
            // Example: DistributionCost 10 and SupportMoney 99.5 give 109.5, which total_fee later
            // formats as "109.50".
            decimal supportMoney = (decimal)orderReward.DistributionCost + orderReward.SupportMoney;

            //获取项目
            OutputZCProjects zCProjects = _zcProjects.GetProjectById(productOrders.ProjectId);

            #region 支付宝服务器异步通知数据集

            //支付类型 ，无需修改
            string payment_type = "1";

            //服务器异步通知页面路径
            string notify_url = "http://www.shop.example/Payment/AlipayNotify.html";


            //页面跳转同步通知页面路径
            string return_url = "http://www.shop.example/Payment/AlipayReturn.html";


            //必填

            //商户订单号
            string out_trade_no = productOrders.OrderNo;
            //商户网站订单系统中唯一订单号，必填

            //订单名称
            string subject = zCProjects.ProjectName;
            //必填

            //付款金额
            string total_fee = supportMoney.ToString("F2");
            //必填

            //订单描述

            string body = (zCProjects.ProjectName + "\t" + "订单号：" + productOrders.OrderNo);
            //商品展示地址

            //需以http://开头的完整路径，例如：http://www.商户网站.com/myorder.html

            string show_url = "http://www.shop.example/Product/ProductDetail/" + zCProjects.id + ".html";
            //防钓鱼时间戳
            string anti_phishing_key = Submit.Query_timestamp();//获取时间戳函数

            //客户端的IP地址
            string exter_invoke_ip = Request.UserHostAddress;

            //非局域网的外网IP地址

            #endregion

            //把请求参数打包成数组
            SortedDictionary<string, string> sParaTemp = new SortedDictionary<string, string>();
            // SortedDictionary keeps the parameters ordered by key, so the order of these Add
            // calls does not matter. A duplicate key would make Add throw.
            sParaTemp.Add("partner", Config.Partner);
            sParaTemp.Add("key", Config.Key);
            sParaTemp.Add("_input_charset", Config.Input_charset.ToLower());
            sParaTemp.Add("service", "create_direct_pay_by_user");
            sParaTemp.Add("payment_type", payment_type);
            sParaTemp.Add("notify_url", notify_url);
            sParaTemp.Add("return_url", return_url);
            sParaTemp.Add("seller_email", Config.Seller_email);
            sParaTemp.Add("out_trade_no", out_trade_no);
            sParaTemp.Add("subject", subject);
            sParaTemp.Add("total_fee", total_fee);
            sParaTemp.Add("body", body);
            sParaTemp.Add("show_url", show_url);
            sParaTemp.Add("anti_phishing_key", anti_phishing_key);
            sParaTemp.Add("exter_invoke_ip", exter_invoke_ip);

            //建立请求
            string sHtmlText = Submit.BuildRequest(sParaTemp, "get", "确认");
            Response.Write(sHtmlText);
        }

        /// <summary>
        /// Handles the browser redirect back from Alipay. A payment is recorded only when the
        /// signature verifies, the status is TRADE_FINISHED or TRADE_SUCCESS, the paid amount
        /// matches the reward, and the order is not already paid; every other path just sets a
        /// message on the view model.
        /// </summary>
        public ActionResult AlipayReturn()
        {
            AlipayReturnViewModel m = new AlipayReturnViewModel();
            #region 获取支付宝GET过来反馈信息

            // All query string pairs, including sign, are handed to Verify, which checks them
            // against notify_id and sign.
            SortedDictionary<string, string> sPara = GetRequestGet();

            if (sPara.Count > 0)//判断是否有带返回参数
            {
                WellaRen.Common.Background.Payment.Notify aliNotify = new WellaRen.Common.Background.Payment.Notify();
                bool verifyResult = aliNotify.Verify(sPara, Request.QueryString["notify_id"], Request.QueryString["sign"]);
                if (verifyResult)//验证成功 
                {
                    m.out_trade_no = Request.QueryString["out_trade_no"];
                    m.trade_no = Request.QueryString["trade_no"];
                    m.trade_status = Request.QueryString["trade_status"];
                    // Other trade statuses fall through to the "支付失败" branch further down.
                    if (Request.QueryString["trade_status"] == "TRADE_FINISHED" || Request.QueryString["trade_status"] == "TRADE_SUCCESS")
                    {
                        m.message = "支付成功";
                        string orderNo = Request.QueryString["out_trade_no"];
                        OutputProductOrders productOrders = _productOrders.GetProductOrdersByOrdersNo(orderNo);
                        OutputSupportReward supportReward = _supportReward.GetSupportRewardByRewardId(productOrders.SupportRewardId);

                        // The expected amount is recomputed from the reward so that a total_fee
                        // changed in the URL cannot be accepted.
                        decimal expectedMoney = (decimal)supportReward.DistributionCost + supportReward.SupportMoney;
                        decimal paidMoney;
                        // total_fee is parsed with the invariant culture, so "109.50" always reads
                        // as 109.5 whatever the server locale is. Both sides are rounded to two
                        // decimals, so 109.5 and "109.50" match while "109.49" fails and returns
                        // before any data is written.
                        if (!decimal.TryParse(Request.QueryString["total_fee"], NumberStyles.Number, CultureInfo.InvariantCulture, out paidMoney)
                            || decimal.Round(paidMoney, 2) != decimal.Round(expectedMoney, 2))
                        {
                            m.message = "支付失败";
                            return View(m);
                        }

                        // None of the writes below commit until tran.Complete runs. An exception
                        // before that point, for example from the SMS call or the XML parsing,
                        // leaves the scope uncompleted, and any updates enlisted in it roll back
                        // when it is disposed.
                        using (TransactionScope tran = new TransactionScope())
                        {

                            // SequenceLock is static, so return requests handled by this process
                            // enter this block one at a time. That makes the IsPay re-check and
                            // the updates that follow a single step within the process.
                            lock (SequenceLock)
                            {
                                // The order is read again inside the lock, because another request
                                // may have marked it paid since the first read above. A repeated
                                // return then just shows "支付成功" without adding money or points
                                // twice.
                                OutputProductOrders currentOrder = _productOrders.GetProductOrdersByOrdersNo(orderNo);
                                if (currentOrder.IsPay == true)
                                {
                                    return View(m);
                                }
                                // The user is taken from the order rather than from the current
                                // identity, since Alipay's redirect carries only the order number.
                                OutputUser outputUser = this._users.GetUserById(productOrders.UserId);
                                //支持奖励扣减
                                OutputSupportReward s = _supportReward.GetSupportRewardByRewardId(productOrders.SupportRewardId);
                                InputSupportReward inputSupport = null;
                                // A PeopleTopLimit of 0 stores PeopleRemain as 0. Otherwise the
                                // remaining slots drop by one, for example 12 becomes 11.
                                // Subscription goes up by one in both cases.
                                if (s.PeopleTopLimit == 0)
                                {
                                    inputSupport = new InputSupportReward
                                    {
                                        Id = productOrders.SupportRewardId,
                                        PeopleRemain = 0
                                    };

                                }
                                else
                                {
                                    inputSupport = new InputSupportReward
                                    {
                                        Id = productOrders.SupportRewardId,
                                        PeopleRemain = s.PeopleRemain - 1
                                    };
                                }
                                inputSupport.Subscription = s.Subscription + 1;

                                // The string list names the only columns UpdateSupportReward
                                // should write; the other fields of inputSupport stay unset.
                                _supportReward.UpdateSupportReward(inputSupport, new List<string> { "PeopleRemain", "Subscription" });


                                //支持者获得积分

                                InputUsers inputUsers = null;
                                // The paid amount is added to FrozenMoney, not to AvailableMoney.
                                // The user's point balance is written in the same update.
                                inputUsers = new InputUsers
                                {
                                    Id = outputUser.Id,
                                    FrozenMoney = outputUser.FrozenMoney + (decimal)supportReward.DistributionCost + supportReward.SupportMoney
                                };
                                decimal PointRatio = new decimal(0.05);
                                // Points are 5% of the amount, and the int cast drops the
                                // fraction. Example: 109.5 × 0.05 = 5.475 gives 5 points, and any
                                // amount under 20 gives 0.
                                int getPoint = (int)(((decimal)supportReward.DistributionCost + supportReward.SupportMoney) * PointRatio);
                                inputUsers.UserPoint = outputUser.UserPoint + getPoint;
                                _users.UpdateUser(inputUsers, new List<string> { "UserPoint", "FrozenMoney" });

                                InputProductOrders inputProductOrders = null;
                                // Marking IsPay true is what makes the re-check at the top of this
                                // block stop later requests for the same order.
                                inputProductOrders = new InputProductOrders
                                {
                                    Id = productOrders.Id,
                                    SupportMoney = (decimal)supportReward.DistributionCost + supportReward.SupportMoney,
                                    IsPay = true
                                };
                                _productOrders.UpdateProductOrders(inputProductOrders, new List<string> { "SupportMoney", "IsPay" });

                                //资金日志
                                InputTChangeAssetsLog changeAssetsLog = new InputTChangeAssetsLog
                                {
                                    AddDate = DateTime.Now,
                                    Id = Guid.NewGuid(),
                                    Initialvalues = outputUser.AvailableMoney,
                                    AfterChangeValue = outputUser.AvailableMoney,
                                    Category = 20,
                                    ChageValue = (decimal)supportReward.DistributionCost + supportReward.SupportMoney,//支持金额
                                    IsDeleted = true,
                                    OperationRole = "",
                                    OperationUserId = outputUser.Id,
                                    OperationUserName = "",
                                    Status = 0,
                                    UserId = outputUser.Id,
                                    UserName = outputUser.Name,
                                    Description = "产品支持"
                                };
                                // The asset log stores AvailableMoney as both its initial and its
                                // after-change value. The change itself went to FrozenMoney, so
                                // the available balance is the same before and after.
                                _changeAssetsLog.InsertChangeAssetsLog(changeAssetsLog);

                                //支持获取的积分日志记录
                                InputUserPointLog inputInputPointLog = new InputUserPointLog
                                {
                                    AddDate = DateTime.Now,
                                    BeforePoint = outputUser.UserPoint,
                                    ChangePoint = getPoint,
                                    EndPoint = outputUser.UserPoint + getPoint,
                                    Ext = "支持产品",
                                    IsDeleted = false,
                                    RuleType = 3,
                                    UId = outputUser.Id,
                                    Id = Guid.NewGuid(),
                                };
                                // BeforePoint and EndPoint use the UserPoint read before the
                                // update, so they match the value just written: old points +
                                // getPoint.
                                _userPointLog.AddUserPointLog(inputInputPointLog);

                                //项目筹款金额累计
                                OutputZCProjects project = _zcProjects.GetProjectById(productOrders.ProjectId);
                                InputZCProjects inputProject = null;
                                inputProject = new InputZCProjects
                                {
                                    id = productOrders.ProjectId,
                                    ProjectMoney = project.ProjectMoney + (decimal)supportReward.DistributionCost + supportReward.SupportMoney
                                };
                                // The project total is read inside the lock, then set to that
                                // value plus the amount. It is written as an absolute value, not
                                // as an increment.
                                _zcProjects.UpdateProject(inputProject, new List<string> { "ProjectMoney" });

                                //获得消息类型
                                OutputMessageCore emailMessage = _messageCore.GetMessageCoreByTypeIdAndModeId(10, 2);
                                OutputMessageCore phoneMessage = _messageCore.GetMessageCoreByTypeIdAndModeId(10, 1);
                                decimal sendMoney = (decimal)supportReward.DistributionCost + supportReward.SupportMoney;
                                //发送邮件
                                if (emailMessage.IsEnable)
                                {
                                    #region 发送邮件
                                    //获取邮箱信息
                                    OutputEmailConfiguration emailConfig = _emailConfig.GetEmailConfigurationById(1);
                                    //邮件账号
                                    string account = emailConfig.EmailAccount;
                                    //邮件密码
                                    string passWord = emailConfig.EmailPassWord;
                                    //发送者昵称
                                    string nickName = emailConfig.EmailNikeName;
                                    //接受者的邮箱
                                    string strEmail = outputUser.Email;
                                    //获取支币邮件消息内容
                                    string emailContent = emailMessage.Contents;
                                    // The template's {0} to {4} placeholders receive, in order:
                                    // the nickname, the current time, the project name, WaterNum
                                    // and the amount with two decimals. A template with a
                                    // placeholder index above 4 makes string.Format throw.
                                    emailContent = string.Format(emailContent, outputUser.NickName, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), project.ProjectName, project.WaterNum, sendMoney.ToString("F2"));
                                    // Html.ParseTags post-processes the formatted text before it
                                    // becomes the plain message body.
                                    emailContent = Html.ParseTags(emailContent);
                                    //邮件内容
                                    string body = emailContent;
                                    MailMessage message = new MailMessage();
                                    MailAddress from = new MailAddress(emailConfig.EmailAccount, nickName);
                                    //发送者
                                    message.From = from;
                                    //接受者
                                    message.To.Add(strEmail);
                                    //邮件主题
                                    message.Subject = emailMessage.Theme;
                                    //内容
                                    message.Body = body;
                                    // Sends through the SMTP host in configuration row 1, using
                                    // that row's account as both the sender and the credential.
                                    SmtpClient client = new SmtpClient(emailConfig.SMTPService);
                                    client.Credentials = new System.Net.NetworkCredential(account, passWord);
                                    try
                                    {
                                        // Only SmtpException is caught, so a failed send still
                                        // lets the payment commit. Other exceptions, such as an
                                        // invalid recipient address on message.To.Add, escape and
                                        // stop the transaction from completing.
                                        client.Send(message);
                                    }
                                    catch (SmtpException)
                                    {
                                        //邮件发送失败不影响支付记录
                                    }
                                    #endregion
                                }//end

                                //发送短信
                                if (phoneMessage.IsEnable)
                                {
                                    #region 发送短信
                                    // The SMS gateway account values are fixed strings here, not
                                    // read from configuration.
                                    string strUserId = "YOUR_SMS_USERID";
                                    string account = "YOUR_SMS_ACCOUNT";
                                    string passWord = "YOUR_SMS_PASSWORD";
                                    string strMobile = outputUser.Mobile;
                                    string smsContent = phoneMessage.Contents;
                                    smsContent = String.Format(smsContent, outputUser.NickName, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), project.ProjectName, project.WaterNum, sendMoney.ToString("F2"));
                                    smsContent = Html.ParseTags(smsContent);
                                    var sendContent = smsContent;
                                    StringBuilder param = new StringBuilder();

                                    // The form body is assembled by string concatenation, so the
                                    // content and the other values are sent without URL encoding.
                                    param.Append("action=send&userid=" + strUserId + "&account=" + account + "&password=" + passWord + "&mobile=" + strMobile + "&content=" + sendContent);

                                    // The body is encoded as UTF-8 bytes, and the gateway URL
                                    // comes from the SmsInterface app setting.
                                    byte[] postData = Encoding.GetEncoding("UTF-8").GetBytes(param.ToString());
                                    string url = Config.GetAppSettings("SmsInterface");
                                    string pString = SMS.doPostRequest(url, postData);
                                    string result = pString;
                                    XmlDocument xmldoc = new XmlDocument();
                                    xmldoc.XmlResolver = null;
                                    // The gateway reply must be well-formed XML, or LoadXml throws
                                    // inside the transaction. XmlResolver is null, so external
                                    // resources referenced by the reply are not fetched. The
                                    // "message" elements are read but not checked afterwards.
                                    xmldoc.LoadXml(result);
                                    XmlNodeList xn = xmldoc.GetElementsByTagName("message");//返回值
                                    #endregion
                                }//end

                            }//end lock
                            // Complete is reached only when nothing above threw and the order was
                            // not already paid. The scope commits when it is disposed at the end
                            // of the using block.
                            tran.Complete();
                        }
                    }
                    else
                    {
                        // The signature verified, but the status was neither finished nor success.
                        m.message = "支付失败";
                    }
                }
                else//验证失败
                {
                    // Verify returned false, so nothing in the query string is used.
                    m.message = "验证失败";
                }
            }
            else
            {
                // The return URL was opened without any query parameters.
                m.message = "无返回参数";
            }

            #endregion
            // The view receives whichever message and trade fields were set on the paths above.
            return View(m);
        }




        /// <summary>
        /// 获取支付宝GET过来通知消息，并以“参数名=参数值”的形式组成数组
        /// </summary>
        /// <returns>request回来的信息组成的数组</returns>
        public SortedDictionary<string, string> GetRequestGet()
        {
            // Copies every query string pair into a key-sorted dictionary, the form that
            // Notify.Verify takes.
            int i = 0;
            SortedDictionary<string, string> sArray = new SortedDictionary<string, string>();
            NameValueCollection coll;
            //Load QueryString variables into NameValueCollection variable.
            coll = Request.QueryString;

            // Get names of all query string items into a string array.
            String[] requestItem = coll.AllKeys;

            for (i = 0; i < requestItem.Length; i++)
            {
                // The keys come from AllKeys, so each name is added once; its value is read
                // through the indexer again.
                sArray.Add(requestItem[i], Request.QueryString[requestItem[i]]);
            }

            return sArray;
        }



        /// <summary>
        /// Handles Alipay's server-to-server POST. It only verifies the call and answers "success"
        /// or "fail"; no order data is changed here, so payments are recorded solely by
        /// AlipayReturn.
        /// </summary>
        public ActionResult AlipayNotify()
        {
            #region 获取支付宝POST过来反馈信息
            // The notification parameters arrive as form fields, not in the query string.
            SortedDictionary<string, string> sPara = GetRequestPost();

            if (sPara.Count > 0)//判断是否有带返回参数
            {
                WellaRen.Common.Background.Payment.Notify aliNotify = new WellaRen.Common.Background.Payment.Notify();
                // notify_id and sign are taken from the form to match the POST source of sPara.
                bool verifyResult = aliNotify.Verify(sPara, Request.Form["notify_id"], Request.Form["sign"]);

                if (verifyResult)//验证成功
                {
                    //商户订单号
                    string out_trade_no = Request.Form["out_trade_no"];

                    //支付宝交易号
                    string trade_no = Request.Form["trade_no"];

                    //交易状态
                    string trade_status = Request.Form["trade_status"];

                    // Both trade-status branches are empty, so a verified notification gets the
                    // same reply whatever its status.
                    if (Request.Form["trade_status"] == "TRADE_FINISHED")
                    {
                    }
                    else if (Request.Form["trade_status"] == "TRADE_SUCCESS")
                    {
                    }

                    // The plain "success" text is the reply Alipay reads from this endpoint, as
                    // the original comment insists.
                    Response.Write("success");  //请不要修改或删除

                }
                else//验证失败
                {
                    // "fail" is written when the signature check does not pass.
                    Response.Write("fail");
                }
            }
            else//无返回参数
            {
                // Reached when the POST carries no form fields at all.
                Response.Write("无通知参数");
            }

            #endregion
            // A view is returned after the text has been written, so anything the view renders
            // follows "success" or "fail" in the body.
            return View();
        }



        /// <summary>
        /// 获取支付宝POST过来通知消息，并以“参数名=参数值”的形式组成数组
        /// </summary>
        /// <returns>request回来的信息组成的数组</returns>
        public SortedDictionary<string, string> GetRequestPost()
        {
            // Mirrors GetRequestGet but reads Request.Form, so it matches the POST used by
            // AlipayNotify.
            int i = 0;
            SortedDictionary<string, string> sArray = new SortedDictionary<string, string>();
            NameValueCollection coll;
            //Load Form variables into NameValueCollection variable.
            coll = Request.Form;

            // Get names of all forms into a string array.
            String[] requestItem = coll.AllKeys;

            for (i = 0; i < requestItem.Length; i++)
            {
                // Each form key is added once with its value, keeping the dictionary sorted by key
                // for Verify.
                sArray.Add(requestItem[i], Request.Form[requestItem[i]]);
            }

            return sArray;
        }
        /// <summary>
        /// A single static lock object shared by every PaymentController instance in the process,
        /// so AlipayReturn requests for different orders also wait for one another.
        /// </summary>
        private static readonly object SequenceLock = new object();
    }
}
