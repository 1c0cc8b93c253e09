/*
 * Stores and reads a user's fund records: a paged history within a date window, inserts that
 * return the new key, updates of named fields, a balance summed from enabled records, and a
 * per-record enabled check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.IRepository;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.Repository
{
    /// <summary>
    /// 用户资金记录Respository层
    /// </summary>
    public class UserPayRespository : Repository<UserPay>, IUserPayRespository, IDependency
    {
        #region 查询用户资金记录
        public List<UserPay> GetUserPay(int uId, int pageIndex, int pageSize, DateTime start, DateTime end, out int count)
        {
            // The count uses the same user and inclusive date filter as the page query, so it
            // reports the total across all pages. Pages are 1-based: pageIndex 2 with pageSize 10
            // skips 10 rows and returns the next 10, newest first.
            count = GetQuery().Where(n => n.UserId == uId && n.AddDate >= start && n.AddDate <= end).Count();
            //按时间倒序
            return GetQuery().Where(n => n.UserId == uId && n.AddDate >= start && n.AddDate <= end).OrderByDescending(m => m.AddDate).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
        }
        #endregion

        #region 插入用户资金记录
        public int InsertUserPay(UserPay userPay)
        {
            return AddEntityOutId(userPay).Id;
        }
        #endregion

        #region 根据传入用户id判断当前余额
        public decimal GetUserPayCountById(int id)
        {
            // Only enabled records count toward the balance, and with none the method returns 0
            // rather than summing an empty set.
            var us = GetQuery().Where(u => u.UserId == id && u.IsEnbale);
            if (us.Any())
            {
                return us.Sum(m => m.Money);
            }
            else
            {
                return 0;
            }
        }
        #endregion

        #region 更新用户资金记录
        public bool UpdateUserPay(UserPay userPay, List<string> modify)
        {
            return UpdateEntity(userPay, modify);
        }
        #endregion

        #region 检查该流水记录是否有效
        public bool CheckPayIsEnable(int payId)
        {
            return SingleOrDefault(m => m.Id == payId).IsEnbale;
        }
        #endregion
    }
}
