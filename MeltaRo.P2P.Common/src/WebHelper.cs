/*
 * Reads and writes per-request ASP.NET state: the forms-authentication user name, session entries
 * keyed by an enum's description text, and cookies whose values pass through EncryptionHelper.
 * Cookie scope comes from two app settings held in static fields. GetOperationInfo takes the admin
 * user stored in session and reads its fields by reflection to build an OperationInfo record
 * together with the client IP address.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Common.MyEnum;
using System.Reflection;

namespace MeltaRo.P2P.Common
{
   /// <summary>
   /// Web需要的公用方法放在这边，用的是“Web”程序集，仅仅只是为了更好的组织结构而已。
   /// </summary>
    public static class WebHelper
    {
        /// <summary>
        /// Both settings are read once, when the class is first used; SetCookice assigns Domain to
        /// a cookie only when IsDomain is true.
        /// </summary>
        static bool IsDomain = System.Configuration.ConfigurationManager.AppSettings["IsDomain"].ToBoolean(false);
        static string Domain = ConfigurationManager.AppSettings["Domain"];
        /// <summary>
        /// 返回当前登录用户名根据自定义Cookie
        /// </summary>
        public static string GetUsernameByCookie()
        {
            // With no forms-authentication cookie in the request the method returns an empty
            // string; otherwise the name comes from the decrypted ticket.
            string cookievalue = HttpContext.Current.Request.Cookies[FormsAuthentication.FormsCookieName] == null ? null : HttpContext.Current.Request.Cookies[FormsAuthentication.FormsCookieName].Value;
            return cookievalue == null ? "" : FormsAuthentication.Decrypt(cookievalue).Name;
        }
        #region Session与Cookie操作
        /// <summary>
        /// 获取当前登录Session
        /// </summary>
        public static object GetSession(SessionNameEnum name)
        {
            // Session keys are the text ToDescription yields for the enum value, so every
            // enum-based member here reaches the same entry for the same enum value.
            if (HttpContext.Current.Session[name.ToDescription()] != null)
            {
                return HttpContext.Current.Session[name.ToDescription()];
            }
            return null;
        }
        /// <summary>
        /// 创建Session
        /// </summary>
        /// <param name="name"></param>
        /// <param name="obj"></param>
        public static void SetSession(SessionNameEnum name, object obj)
        {
            // Three cases: a null value with an existing entry removes it, a missing entry is
            // added (a null value is added too in that case), and an existing entry is
            // overwritten.
            if (obj == null && HttpContext.Current.Session[name.ToDescription()] != null)
            {
                HttpContext.Current.Session.Remove(name.ToDescription());
            }
            else if (HttpContext.Current.Session[name.ToDescription()] == null)
            {
                HttpContext.Current.Session.Add(name.ToDescription(), obj);
            }
            else
            {
                HttpContext.Current.Session[name.ToDescription()] = obj;
            }
        }
        /// <summary>
        /// Unlike the enum overload, the key is used exactly as given and is not mapped through
        /// ToDescription.
        /// </summary>
        public static void SetSession(string name, object obj)
        {
            HttpContext.Current.Session.Add(name, obj);
        }
        /// <summary>
        ///  设置Cookice
        /// </summary>
        /// <param name="name"></param>
        /// <param name="obj"></param>
        /// <param name="datetime"></param>
        /// <param name="encryptEnum"></param>
        public static void SetCookice(SessionNameEnum name, string obj, DateTime datetime, EncryptEnum encryptEnum)
        {
            // Path "/" makes the cookie visible to the whole site; the value is stored encrypted,
            // so GetCookice must be called with the same EncryptEnum.
            var cookie = new HttpCookie(name.ToDescription());
            if (IsDomain)
                cookie.Domain = Domain;
            cookie.Path = "/";
            cookie.Expires = datetime;
            cookie.Value = EncryptionHelper.Encrypt(obj, encryptEnum);
            HttpContext.Current.Response.SetCookie(cookie);
        }
        /// <summary>
        /// 获取Cookice值
        /// </summary>
        /// <param name="name"></param>
        /// <param name="encryptEnum"></param>
        /// <returns></returns>
        public static string GetCookice(SessionNameEnum name, EncryptEnum encryptEnum)
        {
            // A missing cookie yields an empty string rather than null.
            if (HttpContext.Current.Request.Cookies[name.ToDescription()] != null)
            {
                return EncryptionHelper.Decrypt(HttpContext.Current.Request.Cookies[name.ToDescription()].Value, encryptEnum);
            }
            return string.Empty;
        }
        #endregion
        /// <summary>
        /// 获取操作员信息
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static OperationInfo GetOperationInfo<T>() where T : EntityBase<int>
        {
            // T must expose public fields named Roles, Id, RealName and Name, because
            // Type.GetField looks up fields, not properties; Roles must hold an
            // ICollection<object> whose items each have a public Name field. Role names are joined
            // with "|", e.g. roles named "A" and "B" give "A|B".
            var model = GetSession(SessionNameEnum.SessionAdminUser);
            PublicHelper.CheckArgument(model, "member", false);
            var type = typeof(T);
            var tempModel = model as T;
            var temp = type.GetField("Roles").GetValue(tempModel) as ICollection<object>;
            var obj = new OperationInfo
            {
                Ip = System.Web.HttpContext.Current.Request.UserHostAddress,
                OperationUser = type.GetField("Id").GetValue(tempModel).CastTo<int>(),
                RealName = type.GetField("RealName").GetValue(tempModel).CastTo<string>(),
                RoleName = string.Join("|", temp.Select(s => s.GetType().GetField("Name").GetValue(s).ToString()).ToArray()),
                UserName = type.GetField("Name").GetValue(tempModel).CastTo<string>()
            };
            return obj;
        }
    }
}
