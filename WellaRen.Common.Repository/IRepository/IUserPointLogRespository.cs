/*
 * Declares UserPointLog access: a paged list by user id with an out count, an add, and a list
 * filtered by user id and rule type.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by UserPointLogRespository.
    /// </summary>
    public interface IUserPointLogRespository : IDependency
    {
        List<UserPointLog> GetUserPointLogList(int uId, int pageIndex, int pageSize,out int count);
        bool AddUserPointLog(UserPointLog userPointLog);
        List<UserPointLog> GetLotteryDrawByRuleType(int uid, int ruleType);
    }
}
