/*
 * Declares UserWithdraw access: a paged per-user read bounded by start and end DateTime with an
 * out count, an insert, and a decimal total by id.
 */
using System;
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by UserWithdrawRespository.
    /// </summary>
    public interface IUserWithdrawRespository : IDependency
    {
        List<UserWithdraw> GetUserWithdraw(int uId, int pageIndex, int pageSize, DateTime start, DateTime end, out int count);
        bool InsertUserWithdraw(UserWithdraw userWithdraw);
        decimal GetUserWithdrawCountById(int id);
    }
}
