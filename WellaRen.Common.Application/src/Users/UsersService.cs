/*
 * Handles user accounts: sign-in with a forms-authentication cookie, registration, password and
 * pay-password changes, real-name data, and generic reads and updates, most of them thin calls
 * into the injected repository. Sign-in and both password changes hash the given password with
 * Encrypt.StringToMD5(x, 32) and compare the result to the stored hash ignoring case. Mapping
 * between Models.Users and OutputUser, InputUsers or InAndOutRealName uses AutoMapper's static
 * Mapper, with each map registered right before use. The short UserLogin overload only works out
 * the expiry and then hands off to the full one.
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using WellaRen.Common.Application.Users.Dto;
using WellaRen.Common.IRepository;
using WellaRen.Common.Test;

namespace WellaRen.Common.Application.Users
{
    /// <summary>
    /// 用户账号：登录、注册、改密码与资料读写。密码以 WellaRen.Common.Test 的
    /// Encrypt.StringToMD5(pwd, 32)（32 位 MD5，UTF-8，大写十六进制）存储；登录与改密码时传入的是明文。
    /// </summary>
    public class UsersService : IUsersService
    {
        private IUsersRespository _users;

        public UsersService(IUsersRespository users)
        {
            this._users = users;
        }

        /// <summary>
        /// Signs in until now plus the forms timeout of the system.web/authentication section.
        /// </summary>
        public bool UserLogin(OutputUser user, out string errorMessage)
        {
            // Reads the forms timeout, a TimeSpan, on every call; with a 30-minute timeout, the
            // expiry is now plus 30 minutes.
            return UserLogin(user, DateTime.Now.Add(((System.Web.Configuration.AuthenticationSection)System.Web.Configuration.WebConfigurationManager.GetSection("system.web/authentication")).Forms.Timeout), out errorMessage);
        }

        public bool IsUserNickName(string nickName)
        {
            return _users.IsUserNickName(nickName);
        }

        /// <summary>
        /// Checks the name and the plain password against the stored hash;
        /// on success issues the forms ticket "id|name" valid until expiration.
        /// </summary>
        public bool UserLogin(OutputUser user, DateTime expiration, out string errorMessage)
        {
            Models.Users m = _users.GetUser(user.Name);
            if (m == null)
            {
                errorMessage = "用户名不存在！";
                return false;
            }
            // OrdinalIgnoreCase lets a lowercase stored hash match the uppercase hex that
            // StringToMD5 produces.
            if (!string.Equals(m.Password, Encrypt.StringToMD5(user.Password, 32), StringComparison.OrdinalIgnoreCase))
            {
                errorMessage = "密码错误！";
                return false;
            }
            // Empty marks success and is set before any cookie work.
            errorMessage = string.Empty;
            // Outside a web request HttpContext.Current is null; the method still returns true but
            // sets no cookie.
            if (HttpContext.Current != null)
            {
                // Version 1 ticket, persistent, with empty user data; an account with id 42 and
                // name demo gets the ticket name "42|demo".
                FormsAuthenticationTicket ticket = new FormsAuthenticationTicket(1, m.Id + "|" + m.Name, DateTime.Now, expiration, true, string.Empty);
                HttpCookie cookie = new HttpCookie(FormsAuthentication.FormsCookieName, FormsAuthentication.Encrypt(ticket));
                // Giving the cookie the ticket's expiry keeps it in the browser until then rather
                // than only for the session.
                cookie.Expires = expiration;
                HttpContext.Current.Response.Cookies.Add(cookie);
            }
            return true;
        }

        /// <summary>
        /// Stores the account (passwords already hashed by the caller, the name also as the bound mobile)
        /// and returns it with its new id; null with error when the name is taken or the insert fails.
        /// </summary>
        public OutputUser UserRegister(InputUsers user, out string error)
        {
            // The name check runs first, so a taken name returns before anything is mapped or
            // inserted.
            if (_users.IsUserNameRepetition(user.Name))
            {
                error = "此用户名已经注册！";
                return null;
            }
            // This sets Mobile on the caller's own InputUsers object, so the caller sees the
            // change too.
            user.Mobile = user.Name;
            Mapper.CreateMap<InputUsers, Models.Users>();
            Models.Users entity = Mapper.Map<InputUsers, Models.Users>(user);
            // Set after Map, so it is true whatever the input carried.
            entity.IsMobile = true;
            Models.Users m = _users.UserRegister(entity);
            // m chooses the error text; the mapped result is returned either way.
            error = m == null ? "注册失败！" : string.Empty;
            Mapper.CreateMap<Models.Users, OutputUser>();
            return Mapper.Map<Models.Users, OutputUser>(m);
        }

        public bool ChangePassword(int uId, string oldPassWord, string newPassWord, out string error)
        {
            // A mismatch returns false before the repository's change is called.
            if (!string.Equals(_users.GetUserPassword(uId), Encrypt.StringToMD5(oldPassWord, 32), StringComparison.OrdinalIgnoreCase))
            {
                error = "原密码错误！";
                return false;
            }
            // The repository's bool decides both the return value and the error text.
            bool success = _users.ChangePassword(uId, Encrypt.StringToMD5(newPassWord, 32));
            error = success ? string.Empty : "修改失败！";
            return success;
        }

        public bool ChangePayPassword(int uId, string oldPassWord, string newPassWord, out string error)
        {
            if (!string.Equals(_users.GetUserPayPassword(uId), Encrypt.StringToMD5(oldPassWord, 32), StringComparison.OrdinalIgnoreCase))
            {
                error = "原支付密码错误！";
                return false;
            }
            // Stores only the hash of the new pay password.
            bool success = _users.ChangePayPassword(uId, Encrypt.StringToMD5(newPassWord, 32));
            error = success ? string.Empty : "修改失败！";
            return success;
        }

        public bool IsRealName(int uId)
        {
            return _users.IsRealName(uId);
        }

        public bool IsMobile(int uId)
        {
            return _users.IsMobile(uId);
        }

        public bool IsEmail(int uId)
        {
            return _users.IsEmail(uId);
        }

        /// <summary>
        /// Writes the real-name columns (RealName, Sex, IDNum, Address) of user realName.Id.
        /// </summary>
        public bool UpdateRealName(InAndOutRealName realName)
        {
            Mapper.CreateMap<InAndOutRealName, Models.Users>();
            // The explicit column list limits the write to these four, even though the mapped
            // entity carries more properties.
            return _users.UpdateUser(Mapper.Map<InAndOutRealName, Models.Users>(realName), new List<string> { "RealName", "Sex", "IDNum", "Address" });
        }

        public InAndOutRealName GeRealName(int uId)
        {
            Mapper.CreateMap<Models.Users, InAndOutRealName>();
            // Loads the whole account through GetUser(uId) and keeps only what InAndOutRealName
            // declares.
            return Mapper.Map<Models.Users, InAndOutRealName>(_users.GetUser(uId));
        }

        public OutputUser GetUser(int uId)
        {
            Mapper.CreateMap<Models.Users, OutputUser>();
            return Mapper.Map<Models.Users, OutputUser>(_users.GetUser(uId));
        }

        public OutputUser GetUser(string userName)
        {
            Mapper.CreateMap<Models.Users, OutputUser>();
            // Same mapping as the id overload, but looks the account up by name, as UserLogin
            // does.
            return Mapper.Map<Models.Users, OutputUser>(_users.GetUser(userName));
        }

        public bool IsUserNameRepetition(string name)
        {
            return _users.IsUserNameRepetition(name);
        }

        public string GetUserNickName(int uId)
        {
            return _users.GetUserNickName(uId);
        }

        public OutputUser GetUserById(int id)
        {
            Mapper.CreateMap<Models.Users, OutputUser>();
            // Uses the repository's GetUserById, a separate call from GetUser(int), and maps the
            // result the same way.
            return Mapper.Map<Models.Users, OutputUser>(_users.GetUserById(id));
        }

        public bool UpdateUser(InputUsers input, List<string> modify)
        {
            Mapper.CreateMap<InputUsers, Models.Users>();
            // Only the names in modify are meant to be written; the list passes through unchanged.
            return _users.UpdateUser(Mapper.Map<InputUsers, Models.Users>(input), modify);
        }

        public int SetIndexCount()
        {
            return _users.SetIndexCount();
        }
    }
}
