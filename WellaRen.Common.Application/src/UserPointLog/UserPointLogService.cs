/*
 * Lists and adds point-change log entries through the injected repository. It maps
 * Models.UserPointLog to OutputUserPointLog for reads and InputUserPointLog to the model for adds,
 * and registers each type pair on AutoMapper's static Mapper first.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.UserPointLog.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.UserPointLog
{
    /// <summary>
    /// 积分变动日志：日志在 DTO 与 Models.UserPointLog 之间映射（写入时间由仓储填写）。
    /// </summary>
    public class UserPointLogService : IUserPointLogService
    {
        private IUserPointLogRespository _userPointLog;

        public UserPointLogService(IUserPointLogRespository userPointLog)
        {
            this._userPointLog = userPointLog;
        }

        public List<OutputUserPointLog> GetUserPointLogList(int uId, int pageIndex, int pageSize, out int count)
        {
            Mapper.CreateMap<Models.UserPointLog, OutputUserPointLog>();
            // The repository writes count, and the value is passed back unchanged.
            return _userPointLog.GetUserPointLogList(uId, pageIndex, pageSize, out count).Select(Mapper.Map<Models.UserPointLog, OutputUserPointLog>).ToList();
        }

        public bool AddUserPointLog(InputUserPointLog userPointLog)
        {
            Mapper.CreateMap<InputUserPointLog, Models.UserPointLog>();
            return _userPointLog.AddUserPointLog(Mapper.Map<InputUserPointLog, Models.UserPointLog>(userPointLog));
        }

        /// <summary>
        /// ruleType is a plain int, so a RuleType value must be cast: (int)RuleType.Register gives
        /// 2.
        /// </summary>
        public List<OutputUserPointLog> GetLotteryDrawByRuleType(int uid, int ruleType)
        {
            Mapper.CreateMap<Models.UserPointLog, OutputUserPointLog>();
            return _userPointLog.GetLotteryDrawByRuleType(uid, ruleType).Select(Mapper.Map<Models.UserPointLog, OutputUserPointLog>).ToList();
        }
    }
}
