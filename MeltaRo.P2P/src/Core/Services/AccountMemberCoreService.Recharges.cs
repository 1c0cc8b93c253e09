/*
 * Fetches one page of incoming payment records whose enabled flag matches isEnable, sorted newest
 * first by AddDate. The records can also be narrowed by a deal date, a search text, or both. Any
 * exception is logged and turns into a query-failure result instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using MeltaRo.P2P.Data.Model.Bank;
using MeltaRo.P2P.Data.Model.User;
using MeltaRo.P2P.Data.Model.Channel;
using MeltaRo.P2P.Site.Models.Member;
using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Data.IServices;
using MeltaRo.P2P.Common.Pay;
using Webdiyer.WebControls.Mvc;
using MeltaRo.P2P.Data.Model.Activity;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Core.Services
{
    /// <summary>
    /// MemberCoreService
    /// </summary>
    public abstract partial class AccountMemberCoreService : CoreServiceBase, ICoreServiceBase, IAccountMemberCoreService
    {
        #region 充值提现记录

        /// <summary>
        /// 获取平台充值记录
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public virtual OperationResult GetUserPayOnlineList(int page, int pagesize, string name, string time = "", bool isEnable = true)
        {
            try
            {
                var list = new List<UserPay>();

                // The four conditions cover every mix of empty and non-empty name and time, so
                // exactly one of the queries below runs and the list is always reassigned.
                if (string.IsNullOrEmpty(name) && string.IsNullOrEmpty(time))
                    list = UserPays.Where(s => s.Way == WayType.In && s.IsEnbale == isEnable).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                if (!string.IsNullOrEmpty(time) && string.IsNullOrEmpty(name))
                {
                    // Unparseable time text makes Convert.ToDateTime throw, which lands in the
                    // catch block and yields the failure result.
                    DateTime addTime = Convert.ToDateTime(time);
                    // TruncateTime drops the time of day on both sides, so every record whose
                    // DealTime falls on the same calendar day matches. The filter uses DealTime
                    // while sorting still uses AddDate.
                    list = UserPays.Where(s => s.Way == WayType.In && s.IsEnbale == isEnable && DbFunctions.TruncateTime(s.DealTime) == DbFunctions.TruncateTime(addTime)).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                }
                if (string.IsNullOrEmpty(time) && !string.IsNullOrEmpty(name))
                    list = UserPays.Where(s => s.Way == WayType.In && s.IsEnbale == isEnable && (s.TranId.Contains(name) || s.BillNo.Contains(name) || s.UserName.Contains(name))).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(time))
                {
                    DateTime addTime = Convert.ToDateTime(time);
                    list = UserPays.Where(s => s.Way == WayType.In && s.IsEnbale == isEnable && DbFunctions.TruncateTime(s.DealTime) == DbFunctions.TruncateTime(addTime) && (s.TranId.Contains(name) || s.BillNo.Contains(name) || s.UserName.Contains(name))).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                }
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), list);
            }
            catch (Exception ex)
            {
                // After logging, control falls through to the failure return below.
                MeltaRo.P2P.Common.Logger.Debug("GetUserPayList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, "查询失败", (string)null);
        }
        #endregion

    }
}
