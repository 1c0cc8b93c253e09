/*
 * Declares point log access. It offers a paged list per user with count returned through an out
 * parameter, an add, and a filter by user id and rule type.
 */
using WellaRen.Common.Application.UserPointLog.Dto;
using System.Collections.Generic;

namespace WellaRen.Common.Application.UserPointLog
{
    public interface IUserPointLogService : WellaRen.Common.Test.IDependency
    {
        List<OutputUserPointLog> GetUserPointLogList(int uId, int pageIndex, int pageSize, out int count);
        bool AddUserPointLog(InputUserPointLog userPointLog);

        List<OutputUserPointLog> GetLotteryDrawByRuleType(int uid, int ruleType);
    }
}
