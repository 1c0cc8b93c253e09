/*
 * Loads and saves a user's profile record, keyed by the user id. It holds at most one record per
 * user. UpdateUserInfo acts as an upsert. If there is no record, it inserts one with a new Guid,
 * the current time and a fixed default birthday. Otherwise it reuses the existing Guid and updates
 * only the qq, CompanyAddress and Birthday properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;

namespace WellaRen.Common.Repository
{
    public class UserInfoRespository : Repository<UserInfo>, IUserInfoRespository, IDependency
    {
        public UserInfo GetUserInfo(int uId)
        {
            // SingleOrDefault throws if a user has more than one profile row.
            return SingleOrDefault(n => n.UsersId == uId);
        }

        public bool UpdateUserInfo(UserInfo userInfo)
        {
            Guid id = GetUserInfoId(userInfo.UsersId);
            // Guid.Empty is the marker returned by GetUserInfoId when no profile exists yet.
            if (id == Guid.Empty)
            {
                userInfo.AddDate = DateTime.Now;
                userInfo.Birthday = Convert.ToDateTime("1970-1-1");
                userInfo.Id = Guid.NewGuid();
                return AddEntity(userInfo);
            }
            else
            {
                userInfo.Id = id;
                // Only these three properties are named, so other properties of userInfo are not
                // passed to the update.
                List<string> list = new List<string>();
                list.Add("qq");
                list.Add("CompanyAddress");
                list.Add("Birthday");
                return UpdateEntity(userInfo, list);
            }
        }

        public Guid GetUserInfoId(int uId)
        {
            // Only the Id is projected, not the whole entity; more than one row for the user makes
            // SingleOrDefault throw.
            var dd = GetQuery().Where(n => n.UsersId == uId).Select(n => new { id = n.Id }).SingleOrDefault();
            if (dd == null)
            {
                return Guid.Empty;
            }
            return new Guid(dd.id.ToString());
        }
    }
}
