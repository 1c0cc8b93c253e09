/*
 * Reads and writes UserWithdraw records through the generic Repository base. It offers a paged,
 * date-bounded listing for one user that also reports the total match count, an insert that hands
 * the entity to AddEntity, and a per-user sum of Money over records whose CheckStatus is 1.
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
    public class UserWithdrawRespository : Repository<UserWithdraw>, IUserWithdrawRespository, IDependency
    {
        /// <summary>
        /// 根据用户id获取提现记录集合
        /// </summary>
        /// <param name="uId">用户id</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页显示的条数</param>
        /// <param name="start">提现开始时间</param>
        /// <param name="end">提现结束时间</param>
        /// <param name="count">返回总条数</param>
        /// <returns></returns>
        public List<UserWithdraw> GetUserWithdraw(int uId, int pageIndex, int pageSize, DateTime start, DateTime end, out int count)
        {
            // The count uses the same filter as the page query, so callers can work out page
            // totals. Both date bounds are inclusive.
            count = GetQuery().Where(n => n.UserId == uId && n.AddDate >= start && n.AddDate <= end).Count();
            // Pages are 1-based and newest first. For example, pageIndex 3 with pageSize 10 skips
            // 20 records and takes the next 10, while pageIndex 1 skips nothing.
            return GetQuery().Where(n => n.UserId == uId && n.AddDate >= start && n.AddDate <= end).OrderByDescending(m => m.AddDate).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
        }

        /// <summary>
        /// 新增提现记录
        /// </summary>
        /// <param name="userWithdraw">提现记录实体</param>
        /// <returns></returns>
        public bool InsertUserWithdraw(UserWithdraw userWithdraw)
        {
            return AddEntity(userWithdraw);
        }

        /// <summary>
        /// 获得用户提现总金额
        /// </summary>
        /// <param name="id">用户ID</param>
        /// <returns></returns>
        public decimal GetUserWithdrawCountById(int id)
        {
            var userWithdraw = GetQuery().Where(u => u.UserId == id && u.CheckStatus == 1);
            // A user with no records at CheckStatus 1 gets 0 here, without summing an empty set.
            if (userWithdraw.Any())
            {
                return userWithdraw.Sum(m => m.Money);
            }
            return 0;
        }
    }
}
