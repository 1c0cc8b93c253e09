/*
 * Stores and reads prize-booking records by mapping between the DTOs and Models.BookProductRecord
 * around each repository call. The writes (insert, insert returning an int, and update) map
 * InputBookProductRecord to the model. The reads map the model to OutputBookProductRecord, either
 * paged with a total or in full for one user. The count query returns the repository's int
 * directly. Every mapping method registers its map on the static Mapper just before use, so the
 * order of calls does not matter.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.BookProductRecord.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.BookProductRecord
{
    /// <summary>
    /// 预约奖品记录：记录在 DTO 与 Models.BookProductRecord 之间映射，分页与总数原样传出。
    /// </summary>
    public class BookProductRecordService : IBookProductRecordService
    {
        private IBookProductRecordRespository _record;

        public BookProductRecordService(IBookProductRecordRespository record)
        {
            this._record = record;
        }

        public bool InsertBookProductRecord(InputBookProductRecord bpr)
        {
            Mapper.CreateMap<InputBookProductRecord, Models.BookProductRecord>();
            return _record.InsertBookProductRecord(Mapper.Map<InputBookProductRecord, Models.BookProductRecord>(bpr));
        }

        public int GetBookProjectCountRecordByProject(int pId, int rewardId)
        {
            return _record.GetBookProjectCountRecordByProject(pId, rewardId);
        }

        public List<OutputBookProductRecord> GetBookProductListByUId(int uId, int pageIndex, int pageSize, out int count)
        {
            Mapper.CreateMap<Models.BookProductRecord, OutputBookProductRecord>();
            // count comes straight from the repository; pageIndex and pageSize are forwarded
            // without range checks.
            return _record.GetBookProductListByUId(uId, pageIndex, pageSize, out count).Select(Mapper.Map<Models.BookProductRecord, OutputBookProductRecord>).ToList();
        }

        public List<OutputBookProductRecord> GetBookProductListByUserId(int uId)
        {
            Mapper.CreateMap<Models.BookProductRecord, OutputBookProductRecord>();
            return _record.GetBookProductListByUserId(uId).Select(Mapper.Map<Models.BookProductRecord, OutputBookProductRecord>).ToList();
        }

        /// <summary>
        /// modify is handed to the repository untouched, next to the mapped record; this service
        /// neither reads nor checks it.
        /// </summary>
        public bool UpdateBookProductRecord(InputBookProductRecord input, List<string> modify)
        {
            Mapper.CreateMap<InputBookProductRecord, Models.BookProductRecord>();
            return _record.UpdateBookProductRecord(Mapper.Map<InputBookProductRecord, Models.BookProductRecord>(input), modify);
        }

        public int InsertBookProjectOutputId(InputBookProductRecord bp)
        {
            Mapper.CreateMap<InputBookProductRecord, Models.BookProductRecord>();
            // Uses the same mapping as InsertBookProductRecord, but returns the repository's int
            // result instead of a bool.
            return _record.InsertBookProjectOutputId(Mapper.Map<InputBookProductRecord, Models.BookProductRecord>(bp));
        }
    }
}
