using WellaRen.Common.Application.UserPay.Dto;
using System;
using System.Collections.Generic;

namespace WellaRen.Common.Application.UserPay
{
    /// <summary>
    /// Service contract for deposit records.
    /// </summary>
    public interface IUserPayService : WellaRen.Common.Test.IDependency
    {
        /// <summary>
        /// 查询充值日记
        /// </summary>
        /// <param name="uId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        List<OutputUserPay> GetUserPay(int uId,int pageIndex,int pageSize,DateTime start,DateTime end,out int count);
        /// <summary>
        /// 添加充值日志
        /// </summary>
        /// <param name="userpay"></param>
        /// <returns></returns>
        int InsertUserPay(InputUserPay userpay);

        /// <summary>
        /// Returns a decimal total for id.
        /// </summary>
        decimal GetUserPayCountById(int id);

        /// <summary>
        /// Only the fields named in modify are updated.
        /// </summary>
        bool UpdateUserPay(InputUserPay userpay, List<string> modify);

        bool CheckPayIsEnable(int payId);
    }
}
