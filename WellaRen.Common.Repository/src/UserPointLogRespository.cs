/*
 * Keeps a user's point log: a paged, newest-first history with its total count, time-stamped
 * inserts, and a lookup of today's entries for one rule type, used to see whether a lottery draw
 * already happened today.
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
    public class UserPointLogRespository : Repository<UserPointLog>, IUserPointLogRespository, IDependency
    {
        #region 获取用户积分记录
        public List<UserPointLog> GetUserPointLogList(int uId, int pageIndex, int pageSize,out int count)
        {
            List<UserPointLog> listUpLog;

            // This is the total for the user across all pages, and the page query below uses a
            // 1-based pageIndex.
            count = GetQuery().Where(m => m.UId == uId).Count();

            listUpLog = new List<UserPointLog>();

            listUpLog = GetQuery().Where(m => m.UId == uId).OrderByDescending(m=>m.AddDate).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            return listUpLog;
        }
        #endregion

        #region 修改用户积分增加记录
        public bool AddUserPointLog(UserPointLog userPointLog)
        {
            // The stored time is always the server's local current time, overwriting any value the
            // caller set.
            userPointLog.AddDate = DateTime.Now;
            return AddEntity(userPointLog);
        }
        #endregion

        #region 抽奖逻辑-根据规则类型规则查询今日是否抽奖
        public List<UserPointLog> GetLotteryDrawByRuleType(int uid, int ruleType)
        {
            // The window runs from today's local midnight to the next midnight, with both bounds
            // exclusive.
            DateTime dateTime1 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            DateTime dateTime2 = dateTime1.AddDays(1);
            List<UserPointLog> list = GetList(m => m.UId == uid && m.RuleType == ruleType && m.AddDate > dateTime1 && m.AddDate < dateTime2).ToList();
            return list;
        }
        #endregion
    }
}
