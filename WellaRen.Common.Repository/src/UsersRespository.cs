/*
 * Looks up, registers and updates Users rows through the generic Repository base. Lookups by name
 * or id use SingleOrDefault, so a missing row yields null and duplicate matches throw. The
 * password getters project a single column and return an empty string when no row has the id.
 * Password changes build a stub Users holding only the id and the new value, and pass UpdateEntity
 * a field list naming the one column to write. The Is* flag checks treat an unknown id as false,
 * and the name and nickname checks count exact matches.
 */
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WellaRen.Common.Repository
{
    public class UsersRespository : Repository<Users>, IUsersRespository, IDependency
    {
        public Models.Users GetUser(string userName)
        {
            // Returns null when no user has this name. More than one match throws, so this lookup
            // only succeeds while names are unique.
            return this.GetQuery().Where(m => m.Name == userName).SingleOrDefault();
        }

        public Models.Users GetUser(int uId)
        {

            return this.GetQuery().Where(m => m.Id == uId).SingleOrDefault();
        }

        public Models.Users UserRegister(Users users)
        {
            return AddEntityOutId(users);
        }

        public bool ChangePassword(int uId, string newPassword)
        {
            // Only Id and Password are set on this stub. The field list passed to UpdateEntity
            // restricts the write to Password, so the stub's other, unset properties stay out of
            // the update.
            Users users = new Users()
            {
                Id = uId,
                Password = newPassword
            };

            return UpdateEntity(users, new List<string> { "Password" });
        }

        public bool ChangePayPassword(int uId, string newPassword)
        {
            // Same stub pattern as ChangePassword, restricted to the PayPassword field.
            Users users = new Users()
            {
                Id = uId,
                PayPassword = newPassword
            };

            return UpdateEntity(users, new List<string> { "PayPassword" });
        }

        public string GetUserPassword(int uId)
        {
            // FirstOrDefault returns the first matching row even if the id matched more than once,
            // unlike the SingleOrDefault used for the pay password.
            var user = GetQuery().Where(n => n.Id == uId).Select(n => new
            {
                Password = n.Password

            }).FirstOrDefault();
            if (user != null) { return user.Password; }
            else
            {
                // An unknown id yields an empty string rather than null.
                return "";
            }
        }

        public string GetUserPayPassword(int uId)
        {
            // Projects just the pay password column; SingleOrDefault throws if the id is
            // duplicated.
            var user = GetQuery().Where(n => n.Id == uId).Select(n => new
            {
                PayPassword = n.PayPassword,

            }).SingleOrDefault();

            if (user != null) { return user.PayPassword; }
            else
            {
                return "";
            }
        }

        public bool UpdateUser(Users user, List<string> Field)
        {
            try
            {
                return UpdateEntity(user, Field);
            }
            catch (Exception)
            {
                // A bare throw rethrows with the original stack trace, so callers see the same
                // exception as calling UpdateEntity directly.
                throw;

            }
        }
        /// <summary>
        /// 判断用户是否已经实名认证
        /// </summary>
        /// <param name="uId">用户id</param>
        /// <returns></returns>
        public bool IsRealName(int uId)
        {
            var m = GetQuery().Where(n => n.Id == uId).Select(n => new { IsRealName = n.IsRealName }).SingleOrDefault();
            // No row for this id means the user counts as not verified.
            if (m == null) return false;
            return m.IsRealName;
        }

        /// <summary>
        /// 判断用户是否已经绑定手机
        /// </summary>
        /// <param name="uId">用户id</param>
        /// <returns></returns>
        public bool IsMobile(int uId)
        {
            var m = GetQuery().Where(n => n.Id == uId).Select(n => new { IsMobile = n.IsMobile }).SingleOrDefault();
            // As in IsRealName, an unknown id reads as false.
            if (m == null) return false;
            return m.IsMobile;
        }

        /// <summary>
        /// 判断用户是否已经绑定邮箱
        /// </summary>
        /// <param name="uId">用户id</param>
        /// <returns></returns>
        public bool IsEmail(int uId)
        {
            var m = GetQuery().Where(n => n.Id == uId).Select(n => new { IsEmail = n.IsEmail }).SingleOrDefault();
            if (m == null) return false;
            return m.IsEmail;
        }

        /// <summary>
        /// 判断用户名是否已经被使用
        /// </summary>
        /// <param name="name">用户名</param>
        /// <returns></returns>
        public bool IsUserNameRepetition(string name)
        {

            // Compares Name exactly. Any count above zero, including duplicates, means the name is
            // taken.
            var count = GetQuery().Where(n => n.Name == name).Count();
            if (count > 0) { return true; }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 根据用户ID获取用户昵称
        /// </summary>
        /// <param name="uId">用户ID</param>
        /// <returns></returns>
        public string GetUserNickName(int uId)
        {
            // Reads from Entity rather than GetQuery, projects only NickName, and returns
            // string.Empty for an unknown id.
            var user = Entity.Where(n => n.Id == uId).Select(n => new { NickName = n.NickName }).SingleOrDefault();
            if (user == null)
            {
                return string.Empty;
            }
            else
            {
                return user.NickName;
            }
        }
        /// <summary>
        /// 判断昵称是否已经被使用
        /// </summary>
        /// <param name="nickName">用户昵称</param>
        /// <returns></returns>
        public bool IsUserNickName(string nickName)
        {
            // A count of zero means the nickname is free, and any other count means it is in use.
            var count = Entity.Where(n => n.NickName == nickName).Count();
            if (count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 根据id返回用户
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Users GetUserById(int id)
        {
            return SingleOrDefault(m => m.Id == id);
        }

        /// <summary>
        /// 统计用户数量
        /// </summary>
        /// <returns></returns>
        public int SetIndexCount()
        {
            // Returns the base Count with no filter, that is, the number of all users.
            return this.Count();
        }
    }
}
