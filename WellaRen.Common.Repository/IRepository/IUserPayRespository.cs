/*
 * Declares UserPay access: a paged per-user read bounded by a DateTime range with an out count,
 * insert, a decimal total by id, update and an enabled check.
 */
using System;
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// 用户资金记录Respository层(UserPayRespository)
    /// </summary>
    public interface IUserPayRespository : IDependency
    {
        List<UserPay> GetUserPay(int uId, int pageIndex, int pageSize, DateTime start, DateTime end, out int count);
        /// <summary>
        /// Insert returns int rather than bool.
        /// </summary>
        int InsertUserPay(UserPay userPay);
        decimal GetUserPayCountById(int id);
        bool UpdateUserPay(UserPay userPay, List<string> modify);
        bool CheckPayIsEnable(int payId);
    }
}
