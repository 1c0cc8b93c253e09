/*
 * Declares Users access: lookup by name or id, register, and change or read of password and pay
 * password. It also has a field-list update and checks on real name, mobile, email, user name and
 * nickname.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by UsersRespository.
    /// </summary>
    public interface IUsersRespository : IDependency
    {
        Models.Users GetUser(string userName);
        Models.Users GetUser(int uId);
        /// <summary>
        /// Returns a Users object rather than a bool.
        /// </summary>
        Models.Users UserRegister(Users users);
        bool ChangePassword(int uId, string newPassword);
        bool ChangePayPassword(int uId, string newPassword);
        string GetUserPassword(int uId);
        string GetUserPayPassword(int uId);
        bool UpdateUser(Users user, List<string> Field);
        bool IsRealName(int uId);
        bool IsMobile(int uId);
        bool IsEmail(int uId);
        bool IsUserNameRepetition(string name);
        string GetUserNickName(int uId);
        bool IsUserNickName(string nickName);
        Users GetUserById(int id);
        /// <summary>
        /// Returns int, unlike the long from IBookProjectRespository.SetIndexCount.
        /// </summary>
        int SetIndexCount();
    }
}
