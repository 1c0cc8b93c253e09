/*
 * Handles back-office sign-in and account actions: the login form and its post, creating a first
 * admin account when none exist, code checks, sign-out, locking, username availability and
 * password change. Login, Install, ValidateCode and ChangePassword all go through the admin
 * service inherited from BaseController, whose OnActionExecuting runs before each action and fills
 * ViewBag.Alist. The session flag Session["Login"] decides whether the login page is shown or
 * skipped. JSON answers are either OperationResult objects or short status strings such as "ok" or
 * "same".
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Threading;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Data.Model.Admins;
using MeltaRo.P2P.Site.IServices;
using MeltaRo.P2P.Site.Models;
using MeltaRo.P2P.Site.Models.Background;
using MeltaRo.P2P.Site.Models.Background.Account;
using MeltaRo.P2P.Component;
using System.ServiceModel.Configuration;
using System.ServiceModel;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.UI;
using System.ComponentModel.DataAnnotations;
using System.Drawing.Imaging;

namespace MeltaRo.P2P.Site.Background.Controllers
{
    [Export]
    public class AccountController : BaseController
    {
        #region 注入
        /// <summary>
        /// The new modifier hides the base property of the same name, so IsExistName in this class
        /// calls the instance imported here.
        /// </summary>
        [Import]
        protected new IAccountUserSiteService _IAccountUserSiteService { get; set; }
        #endregion
        [HttpGet, AllowAnonymous, Description("登录")]
        public ActionResult Login(string returnUrl)
        {
            // A missing Session["Login"] counts as not logged in; a present value is read through
            // Convert.ToBoolean.
            bool l = Session["Login"] != null && Convert.ToBoolean(Session["Login"]);
            if (l)
            {
                return RedirectToAction("Index", "Home");
            }
            else
            {
                // ReturnUrl falls back to the login path itself, which the POST action treats as
                // having no return target.
                var viewModel = new LoginModel
                {
                    ReturnUrl = returnUrl ?? "/Account/Login",
                    Name = Name
                };
                return View(viewModel);
            }
        }

        [HttpGet, Description("试用版")]
        public JsonResult Install()
        {
            try
            {
                if (null != _IAccountAdminSiteService)
                {
                    var ObjAdmins = _IAccountAdminSiteService.GetAllAdminList().AppendData;
                    // Seeds the admin only when the list is null or an empty collection; if
                    // AppendData is a non-null object that is not an ICollection, the
                    // null-conditional Count compares null to 0, which is false, so nothing is
                    // created.
                    if (ObjAdmins == null || (ObjAdmins as System.Collections.ICollection)?.Count == 0)
                    {
                        // Builds the default account named admin with status 1, stamped with the
                        // caller's IP and the current time.
                        var itemAdmins = new AdminModel
                        {
                            Ip = CombHelper.GetIP(),
                            IsDeleted = false,
                            Name = "admin",
                            OperationTime = DateTime.Now,
                            Password = "000000",
                            StatusNum = 1
                        };
                        _IAccountAdminSiteService.AdminAct(itemAdmins);
                    }
                    
                }
            }
            catch(Exception e)
            {
                Logger.Debug("1111");
            }
            // The same empty JSON string is returned whether an admin was created, already existed
            // or an exception was logged.
            return Json("", JsonRequestBehavior.AllowGet);
        }

        [HttpPost, AllowAnonymous, Description("登录")]
        public ActionResult Login(LoginModel model)
        {
            try
            {
                // The client address is taken from the request, overwriting any Ip value that came
                // with the posted form.
                model.Ip = Request.UserHostAddress;

                #region 登录方式
                if (null != _IAccountAdminSiteService)
                {
                    OperationResult result = _IAccountAdminSiteService.Login(model);
                    if (result.ResultType == OperationResultType.Success) //登录成功
                    {
                        Logger.Debug(result.ResultType.ToString());
                        // Only local URLs are kept, so "/Home/Index" passes through while an
                        // absolute URL to another host becomes "/Account/Login".
                        var returnUrl = Url.IsLocalUrl(model.ReturnUrl) ? model.ReturnUrl : "/Account/Login";
                        // A real return target is handed back in AppendData so an Ajax caller can
                        // navigate to it itself.
                        if (returnUrl != "/Account/Login")
                            result.AppendData = returnUrl;
                        if (Request.IsAjaxRequest())
                            return Json(result);
                        else
                            return Redirect(returnUrl);
                    }
                    else
                    {
                        // A failed login always answers with JSON, even for a normal form post.
                        return Json(result);
                    }
                }
                else
                {
                    Logger.Debug("_AccountAdminSiteService is null");
                }
                #endregion
            }
            catch (Exception ex)
            {
                Logger.Debug("AccountController-Login:"+ex.ToString());
            }
            // Reached when the service is missing or an exception was logged; the client receives
            // the JSON string "null", not a null value.
            return Json("null");
        }

        #region 验证码

        [Description("图片验证码")]
        [HttpGet]
        public ActionResult GetValidateCode()
        {
            return View();
        }

        [Description("获取短信，邮箱验证码")]
        [HttpPost]
        public ActionResult GetValidateCode(ValidateCodeModel model)
        {
            return View();
        }
        [HttpPost]
        public ActionResult ValidateCode(ValidateCodeModel model)
        {
            // Passes the check straight to the admin service and returns its OperationResult as
            // JSON.
            OperationResult Oresult = _IAccountAdminSiteService.ValidateCode(model);
            return Json(Oresult);
        }

        #endregion


        #region 退出

        [HttpGet, Description("退出登录")]
        public ActionResult OutLogin()
        {
            // Removes the forms-authentication ticket, then empties and abandons the session, so
            // Session["Login"] is gone and the Login GET action shows the form again.
            FormsAuthentication.SignOut();
            Session.Clear();
            Session.Abandon();
            return RedirectToAction("Login", "Account");
        }
        #endregion

        #region 锁屏
        [Description("锁屏")]
        [HttpGet]
        public ActionResult Lock()
        {
            // Unlike OutLogin, only the forms ticket is removed; the session, including
            // Session["Login"], is left as it was, and the Login GET action redirects to
            // Home/Index while that flag is true.
            FormsAuthentication.SignOut();
            return RedirectToAction("Login", "Account");
        }

        #endregion

        #region 注册

        [Description("注册")]
        [HttpGet]
        public ActionResult Registration(string ReturnUrl)
        {
            return View();
        }
        [Description("注册")]
        [HttpPost]
        public ActionResult Registration(RegistrationModel model)
        {

            return View();
        }
        #endregion

        #region 忘记密码
        [Description("找回密码")]
        [HttpGet]
        public ActionResult ForgetPassword(string ReturnUrl)
        {
           
            return View();
        }

        [Description("找回密码")]
        [HttpPost]
        public ActionResult ForgetPassword(ForgetPasswordModel model)
        {
           
            return View();
        }
        #endregion

        #region 修改密码
        [Description("修改密码")]
        [HttpGet]
        public JsonResult ChangePassword(string ReturnUrl)
        {
            Logger.Debug("777");
          
            return Json("");
        }

        [HttpGet]
        public JsonResult IsExistName(string fieldId, string fieldValue)
        {
            JsonResult jsonResult = new JsonResult();
            var result = _IAccountUserSiteService.IsExistName(fieldValue);
            // The data is a three-item array of field id, availability flag and message; it starts
            // as available and is replaced when the service reports the name already exists.
            jsonResult.Data = new object[] { fieldId, true, "此用户名可以使用" };
            if (result)
            {
                jsonResult.Data = new object[] { fieldId, false, "此用户名已经使用了" };
            }
            // Needed because this is an HttpGet action; MVC refuses to send a JsonResult in answer
            // to a GET request otherwise.
            jsonResult.JsonRequestBehavior = JsonRequestBehavior.AllowGet;
            return jsonResult;
        }
        [Description("修改密码")]
        [HttpPost]
        public JsonResult ChangePassword(ChangePasswrodModel model)
        {

            try
            {
                // Equal old and new passwords are rejected with "same" before the service is
                // called.
                if(model.OldPassword==model.NewPassword)
                {
                    return Json("same");
                }
                var ops = _IAccountAdminSiteService.UpdatePwd(model);
                if (ops.ResultType == OperationResultType.Success)
                {
                    return Json("ok");
                }
                else if(ops.ResultType==OperationResultType.NoChanged)
                {
                    return Json("no");
                }
            }
            catch(Exception ex)
            {
                Logger.Debug("ChangePassword:"+ex.ToString());
            }
            // Any result type other than Success or NoChanged, or an exception, ends here as
            // "error".
            return Json("error");
        }
        #endregion
    }
}
