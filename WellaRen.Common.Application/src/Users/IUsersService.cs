/*
 * Declares user account operations: login, registration, password and pay password changes,
 * real-name data, lookups by id or user name, name checks, and updates with a modify list. Login,
 * registration and both password changes also return a string through an out parameter named as an
 * error.
 */
using WellaRen.Common.Application.Users.Dto;
using System;
using System.Collections.Generic;

namespace WellaRen.Common.Application.Users
{
    public interface IUsersService : WellaRen.Common.Test.IDependency
    {
        bool UserLogin(OutputUser user, out string errorMessage);
        bool IsUserNickName(string nickName);
        /// <summary>
        /// This overload matches the other UserLogin but also takes a DateTime expiration.
        /// </summary>
        bool UserLogin(OutputUser user, DateTime expiration, out string errorMessage);
        OutputUser UserRegister(InputUsers user, out string error);
        bool ChangePassword(int uId, string oldPassWord, string newPassWord, out string error);

        bool ChangePayPassword(int uId, string oldPassWord, string newPassWord, out string error);

        bool IsRealName(int uId);
        bool IsMobile(int uId);
        bool IsEmail(int uId);

        bool UpdateRealName(InAndOutRealName realName);
        /// <summary>
        ///  获取实名认证信息
        /// </summary>
        /// <param name="uId"></param>
        /// <returns></returns>
        InAndOutRealName GeRealName(int uId);

        /// <summary>
        /// 获取用户信息通过ID
        /// </summary>
        /// <param name="uId"></param>
        /// <returns></returns>
        OutputUser GetUser(int uId);

        OutputUser GetUser(string userName);

        bool IsUserNameRepetition(string name);

        string GetUserNickName(int uId);

        /// <summary>
        /// GetUser(int) and GetUserById both map an int to OutputUser, so this contract alone does
        /// not say which one a caller should use.
        /// </summary>
        OutputUser GetUserById(int id);

        bool UpdateUser(InputUsers input, List<string> modify);
        int SetIndexCount();
    }
}
