/*
 * Reads and adds point records for a user and counts that user's sign-ins for today.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.IRepository;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Models;
using WellaRen.Common.Test;
using System.Linq.Expressions;
using System.Data.Entity;

namespace WellaRen.Common.Repository
{
    /// <summary>
    /// 用户积分Respository
    /// </summary>
    public class UserPointRespository : Repository<UserPoint>, IUserPointRespository, IDependency
    {
        #region 获取用户的总积分
        public List<UserPoint> GetUserPoint(int uId)
        {
            return GetList(n => n.UId == uId).ToList();
        }
        #endregion

        #region 新增积分
        public bool InsertUserPoint(UserPoint up)
        {
            return AddEntity(up);
        }
        #endregion

        #region 获取签到记录
        public int GetUserSign(int id)
        {
            // Today's date is compared as a short date string in the current culture.
            string time = DateTime.Now.ToShortDateString();
            // ToList loads all of the user's records first, so the short-date comparison runs in
            // memory rather than in the query, and the result counts today's records.
            return GetList(m => m.UId == id).ToList().Where(m => m.SignTime.ToShortDateString() == time).Count();
        }
        #endregion
    }
}
