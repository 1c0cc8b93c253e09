/*
 * Back-office actions for handling projects that failed first check, resetting a customer's
 * password behind an SMS code, and reviewing and listing withdrawals. Each action calls an
 * injected site service and casts the AppendData of the returned OperationResult to the model it
 * expects. It then renders the full view, or a partial view when the request is AJAX. SendCode and
 * SetUserPwdSave share Session["Code"]: SendCode must run first to store the code, and a matching
 * save removes it. WithdrawCheck stamps the reviewing admin onto the withdrawal and, for one
 * status, moves money between the user's balances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Xml;
using MeltaRo.P2P.Site.IServices;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Data.Model.User;
using MeltaRo.P2P.Site.Models;
using MeltaRo.P2P.Common.SystemMessage;
using MeltaRo.P2P.Site.Services;
using System.ComponentModel.Composition;

namespace MeltaRo.P2P.Site.Background.Controllers
{
    public partial class HomeController : BaseController
    {
        #region 项目管理--初级审核失败项目列表

        /// <summary>
        /// 初级审核失败项目列表
        /// </summary>
        /// <param name="pageSize">分页大小</param>
        /// <param name="type">操作类型</param>
        /// <param name="name">搜索关键词</param>
        /// <param name="id">页码</param>
        /// <param name="ids">项目编号,逗号分隔</param>
        [HttpPost]
        public ActionResult FirstCheckFail(int pageSize = 10, int type = 0, string name = "", int id = 1, string ids = "", int pageIndex = 1)
        {
            ViewBag.Title = "预热项目";
            ViewBag.Tab = "Check";
            // pageIndex replaces id only when it is larger. For example, id=1 and pageIndex=3
            // loads page 3, while id=5 and pageIndex=1 stays on page 5.
            if (pageIndex > id)
            {
                id = pageIndex;
            }
            if (!string.IsNullOrEmpty(ids))
            {
                // Entries that do not parse as int are dropped, so "12,,x,7" yields [12, 7]. If
                // every entry is bad, the list is empty and no service call below runs.
                string[] str_ids = ids.Split(',');
                List<int> myIds = new List<int>();
                foreach (var str_id in str_ids)
                {
                    int tempid = 0;
                    if (int.TryParse(str_id, out tempid))
                        myIds.Add(tempid);
                }
                // type 10 calls BackCheckProject. Any other type, including the default 0, calls
                // DeleteProject whenever ids holds a valid number.
                if (type == 10)
                {
                    // More than one id uses the list overload and exactly one uses the single-id
                    // overload. Zero ids does nothing.
                    if (myIds.Count() > 1)
                    {
                        _ZCSiteService.BackCheckProject(myIds);
                    }
                    else if (myIds.Count() == 1)
                    {
                        _ZCSiteService.BackCheckProject(myIds[0]);
                    }

                }
                else
                {
                    if (myIds.Count() > 1)
                    {
                        _ZCSiteService.DeleteProject(myIds);
                    }
                    else if (myIds.Count() == 1)
                    {
                        _ZCSiteService.DeleteProject(myIds[0]);
                    }
                }
            }
            // The listing is fetched after any action above, so the returned page shows the state
            // after it.
            var list = _ZCSiteService.GetFirstCheckFailList(id, pageSize, name).AppendData as List<MeltaRo.P2P.Data.Model.Zc.ZCProjects>;
            for (int i = 0; i < list.Count; i++)
            {
                // ProjectDes is overwritten in memory with the name from GetIndustryName for
                // display.
                list[i].ProjectDes = GetIndustryName(list[i].ProjectType);
            }
            if (Request.IsAjaxRequest())
                return PartialView("_FirstCheckFail", list);
            return View(list);
        }
        #endregion

        #region 客户管理--重置密码

        /// <summary>
        /// 弹出设置个人密码页面
        /// </summary>
        public ActionResult SetUserPwd(int id = 0)
        {
            // The user is looked up by id (default 0) and passed to the password popup.
            Users user = _IAccountUserSiteService.GetUserItemById(id).AppendData as Users;

            return PartialView(user);
        }
        /// <summary>
        /// 发送验证码
        /// </summary>
        [HttpPost]
        public ActionResult SendCode()
        {
            // The phone number comes from the raw form field, not a bound parameter.
            var phone = Request.Form["phone"];
            if (!string.IsNullOrEmpty(phone))
            {

                string Code = MeltaRo.P2P.Common.StringHelper.GetRandomCode(null, 6);
                string userid = "YOUR_SMS_USERID";
                string account = "YOUR_SMS_ACCOUNT";
                string password = "YOUR_SMS_PASSWORD";
                string mobile = phone;
                string content = "验证码：" + Code;

                StringBuilder strbuffer = new StringBuilder();
                // The body is a form-style string with action=send, the configured credentials,
                // the mobile number and the text "验证码：" followed by the code.
                strbuffer.Append("action=send&userid=" + userid + "&account=" + account + "&password=" + password + "&mobile=" + mobile + "&content=" + content);

                byte[] postData = Encoding.GetEncoding("UTF-8").GetBytes(strbuffer.ToString());
                // The endpoint URL is read from the SmsInterface app setting.
                string url = ConfigHelper.GetAppSettings("SmsInterface");
                string strresult = SMS.doPostRequest(url, postData);
                string temstr = strresult;

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // LoadXml throws if the reply is not XML. In that case the method exits before the
                // code is stored in the session.
                doc.LoadXml(temstr);
                XmlNodeList node = doc.GetElementsByTagName("message");
                // Storing the code overwrites any earlier one, so only the most recently sent code
                // can match.
                Session["Code"] = Code;
                return Json("已发送");

            }
            // An empty phone number sends nothing and returns "no".
            return Json("no");
        }

        /// <summary>
        /// 设置个人密码保存
        /// </summary>
        /// <param name="user">用户</param>
        /// <param name="code">验证码</param>
        [HttpPost]
        public ActionResult SetUserPwdSave(Users user, string code)
        {
            // With no stored code, for example when SendCode was never called, the reply is the
            // same wrong-code message.
            if (Session["Code"] != null)
            {
                string Code = Session["Code"].ToString();
                // The comparison is an exact, case-sensitive string match.
                if (Code == code)
                {
                    // The code is removed before the save, so it can be used only once even if the
                    // save then fails.
                    Session.Remove("Code");
                    // The password from the form is hashed with StringToMD5 at length 32 before
                    // SetUserPassWord receives the user.
                    user.Password = MeltaRo.P2P.Common.EncryptionHelper.StringToMD5(user.Password, 32);
                    var result = _IAccountUserSiteService.SetUserPassWord(user);
                    // A non-success result falls through to the final return, which gives the
                    // wrong-code message.
                    if (result.ResultType == OperationResultType.Success)
                    {
                        return Json("重置成功!");
                    }
                }
                else
                {
                    return Json("验证码错误!");
                }

            }

            return Json("验证码错误!");
        }

        #endregion

        #region 提现管理

        public ActionResult WithdrawDetails(int id =0)
        {
            ViewBag.tab = "WithdrawDetails";
            // Loads one withdrawal record by id for the detail view.
            var userWithdraw = _IAccountUserSiteService.GetUserWithdrawItemById(id).AppendData as MeltaRo.P2P.Data.Model.User.UserWithdraw;
            return View(userWithdraw);
        }

        /// <summary>
        /// 提现审核
        /// </summary>
        [HttpPost]
        public ActionResult WithdrawCheck(MeltaRo.P2P.Data.Model.User.UserWithdraw userWithdraw)
        {
            try
            { 
                // The identity name is split on '|' as "id|name", so "15|admin" gives userId 15
                // and name "admin". A name without '|' or with a non-numeric id throws, which the
                // catch turns into "no".
                string name = base.User.Identity.Name.Split('|')[1];
                int userId = int.Parse(base.User.Identity.Name.Split('|')[0]);
                var userRole = _ZCSiteService.GetUserRoleName(userId).AppendData as MeltaRo.P2P.Data.Model.Zc.UserAdminRole;
                userWithdraw.AdminName = name;
                userWithdraw.DealAdmin = userId;
                // DealTime uses the server's local clock.
                userWithdraw.DealTime = DateTime.Now;
                OperationResult result = this._IAccountUserSiteService.UpdateUserWithdraw(userWithdraw);
                if (result.ResultType == OperationResultType.Success)
                {
                    // Only CheckStatus 2 triggers messages and balance changes. Every other status
                    // just saves the review fields.
                    if (userWithdraw.CheckStatus == 2) { 
                        var Users = _IAccountUserSiteService.GetUserItemById(userWithdraw.UserId).AppendData as MeltaRo.P2P.Data.Model.User.Users;
                        if(Users !=null)
                        {
                            var MsgCoreLists = _IMessageSiteService.GetMessageCoreByTypeIdAndModeIds(7, new List<int?> { 1, 2, 3 }).AppendData as List<MeltaRo.P2P.Data.Model.Settings.Message.MessageCore>;
                            // Messages are built from the MessageCore rows for type 7 and modes 1,
                            // 2 and 3 before the balances change.
                            CommonGetMessageCoreList(MsgCoreLists, Users, userWithdraw);

                            // The amount moves from frozen back to available. With frozen 500,
                            // available 100 and a withdrawal of 200, frozen becomes 300 and
                            // available becomes 300.
                            Users.FrozenMoney = Users.FrozenMoney - userWithdraw.Money;
                            Users.AvailableMoney = Users.AvailableMoney + userWithdraw.Money;
                            // The result of UserAct is not checked, so "处理成功" is returned either
                            // way.
                            _IAccountUserSiteService.UserAct(Users);
                        }
                        
                    }
                    return Json("处理成功");
                }
                else
                {
                    return Json("no");
                }

            }
            catch (Exception)
            {

            }
            // Reached after any exception in the try block, for example a bad identity name.
            return Json("no");
        }

        public ActionResult WithdrawSuccess(int id = 1)
        {
            ViewBag.Title = "提现成功以及失败";
            ViewBag.Tab = "WithdrawSuccess";
            // The GET listing uses page size 10, no keyword, and 1, 1 as the last two arguments.
            var list = _IAccountUserSiteService.GetUserWithdraws(id, 10, "", 1, 1).AppendData as List<MeltaRo.P2P.Data.Model.User.UserWithdraw>;
            if (Request.IsAjaxRequest())
                return PartialView("_WithdrawSuccess", list);
            return View(list);
        }
        [HttpPost]
        public ActionResult WithdrawSuccess(int pageSize = 10, string name = "", int id = 1)
        {
            ViewBag.Title = "提现成功以及失败";
            ViewBag.Tab = "WithdrawSuccess";
            // The POST overload passes the submitted pageSize and name with the same 1, 1
            // arguments.
            var list = _IAccountUserSiteService.GetUserWithdraws(id, pageSize, name, 1, 1).AppendData as List<MeltaRo.P2P.Data.Model.User.UserWithdraw>;
            if (Request.IsAjaxRequest())
                return PartialView("_WithdrawSuccess", list);
            return View(list);
        }

        public ActionResult WithdrawFail(int id = 1)
        {
            ViewBag.Title = "提现失败";
            ViewBag.Tab = "WithdrawFail";
            // Withdrawals with statuses 1 to 4 are requested. The result is rendered with the same
            // _WithdrawSuccess partial as the success list.
            List<int> ListStatus = new List<int>() { 1, 2, 3, 4 };
            var list = _IAccountUserSiteService.GetUserWithdrawList(id, 10, "", ListStatus).AppendData as List<MeltaRo.P2P.Data.Model.User.UserWithdraw>;
            if (Request.IsAjaxRequest())
                return PartialView("_WithdrawSuccess", list);
            return View(list);
        }
        [HttpPost]
        public ActionResult WithdrawFail(int pageSize = 10, string name = "", int id = 1)
        {
            ViewBag.Title = "提现失败";
            ViewBag.Tab = "WithdrawFail";
            List<int> ListStatus = new List<int>() { 1, 2, 3, 4 };
            // Same status set as the GET action, with the submitted page size and keyword.
            var list = _IAccountUserSiteService.GetUserWithdrawList(id, pageSize, name, ListStatus).AppendData as List<MeltaRo.P2P.Data.Model.User.UserWithdraw>;
            if (Request.IsAjaxRequest())
                return PartialView("_WithdrawSuccess", list);
            return View(list);
        }

        public ActionResult PlayWithdrawSuccess(int id = 1)
        {
            ViewBag.Title = "已打款提现管理";
            ViewBag.Tab = "PlayWithdrawSuccess";
            // The paid list passes 3, 3 where the success list passes 1, 1.
            var list = _IAccountUserSiteService.GetUserWithdraws(id, 10, "", 3,3).AppendData as List<MeltaRo.P2P.Data.Model.User.UserWithdraw>;
            if (Request.IsAjaxRequest())
                return PartialView("_WithdrawSuccess", list);
            return View(list);
        }

        [HttpPost]
        public ActionResult PlayWithdrawSuccess(int pageSize = 10, string name = "", int id = 1)
        {
            // Filters by name using the same 3, 3 arguments and a page size of 10.
            var list = _IAccountUserSiteService.GetUserWithdraws(id, 10, name, 3,3).AppendData as List<MeltaRo.P2P.Data.Model.User.UserWithdraw>;
            if (Request.IsAjaxRequest())
                return PartialView("_WithdrawSuccess", list);
            return View(list);
        }

        #endregion

    }
}
