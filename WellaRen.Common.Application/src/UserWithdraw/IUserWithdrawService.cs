using WellaRen.Common.Application.UserWithdraw.Dto;
using System;
using System.Collections.Generic;

namespace WellaRen.Common.Application.UserWithdraw
{
   /// <summary>
   /// Service contract for withdrawal records.
   /// </summary>
   public interface IUserWithdrawService : WellaRen.Common.Test.IDependency
    {
        /// <summary>
        /// 查询提现日志
        /// </summary>
        /// <param name="uId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        List<OutputUserWithdraw> GetUserWithdraw(int uId, int pageIndex, int pageSize, DateTime start, DateTime end, out int count);
        /// <summary>
        /// 添加提现日志
        /// </summary>
        /// <param name="userWithdraw"></param>
        /// <returns></returns>
        bool InsertUserWithdraw(InputUserWithdraw userWithdraw);


        /// <summary>
        /// Returns a decimal total for id.
        /// </summary>
        decimal GetUserWithdrawCountById(int id);

    }
}
