/*
 * Lists and adds prize-winning records through the injected repository. It maps Models.LuckyRecord
 * to OutputUserLuckyRecord on reads and InputUserLuckyRecord to the model on inserts. Each map is
 * registered on AutoMapper's static Mapper right before use.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.UserLuckyRecord.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.UserLuckyRecord
{
    /// <summary>
    /// 中奖记录：记录在 DTO 与 Models.LuckyRecord 之间映射。
    /// </summary>
    public class UserLuckyRecordService : IUserLuckyRecordService
    {
        private IUserLuckyRecordRespository _luckyRecord;

        public UserLuckyRecordService(IUserLuckyRecordRespository luckyRecord)
        {
            this._luckyRecord = luckyRecord;
        }

        /// <summary>
        /// count is an input handed to the repository, not an out total like the paged lists in the
        /// other services.
        /// </summary>
        public List<OutputUserLuckyRecord> GetUserLuckyRecord(int count)
        {
            Mapper.CreateMap<Models.LuckyRecord, OutputUserLuckyRecord>();
            return _luckyRecord.GetUserLuckyRecord(count).Select(Mapper.Map<Models.LuckyRecord, OutputUserLuckyRecord>).ToList();
        }

        public bool InsertUserLuckyRecord(InputUserLuckyRecord lr)
        {
            Mapper.CreateMap<InputUserLuckyRecord, Models.LuckyRecord>();
            // The repository's bool is returned as is.
            return _luckyRecord.InsertUserLuckyRecord(Mapper.Map<InputUserLuckyRecord, Models.LuckyRecord>(lr));
        }
    }
}
