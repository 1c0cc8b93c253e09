/*
 * Stores and reads user login records. Reads map Models.LoginRecord to OutputLoginRecord. Inserts
 * map InputLoginRecord to a model first. Paging arguments and the total count pass straight
 * through to and from the repository.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.LoginRecord.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.LoginRecord
{
    /// <summary>
    /// 登录记录：记录在 DTO 与 Models.LoginRecord 之间映射，分页与总数原样传出。
    /// </summary>
    public class LoginRecordService : ILoginRecordService
    {
        private ILoginRecordRespository _loginRecord;

        public LoginRecordService(ILoginRecordRespository loginRecord)
        {
            this._loginRecord = loginRecord;
        }

        /// <summary>
        /// The repository sets count during its call, before the page is mapped. For example, with
        /// pageIndex 2 and pageSize 10, the list holds that page while count carries the
        /// repository's total.
        /// </summary>
        public List<OutputLoginRecord> GetAllLoginRecordByUserId(int id, int pageIndex, int pageSize, out int count)
        {
            Mapper.CreateMap<Models.LoginRecord, OutputLoginRecord>();
            return _loginRecord.GetAllLoginRecordByUserId(id, pageIndex, pageSize, out count).Select(Mapper.Map<Models.LoginRecord, OutputLoginRecord>).ToList();
        }

        /// <summary>
        /// The bool is the repository's insert result.
        /// </summary>
        public bool InsertLoginRecord(InputLoginRecord lr)
        {
            Mapper.CreateMap<InputLoginRecord, Models.LoginRecord>();
            return _loginRecord.InsertLoginRecord(Mapper.Map<InputLoginRecord, Models.LoginRecord>(lr));
        }

        /// <summary>
        /// Maps the one record the repository returns for this user id.
        /// </summary>
        public OutputLoginRecord GetLoginRecordByUserId(int id)
        {
            Mapper.CreateMap<Models.LoginRecord, OutputLoginRecord>();
            return Mapper.Map<Models.LoginRecord, OutputLoginRecord>(_loginRecord.GetLoginRecordByUserId(id));
        }
    }
}
