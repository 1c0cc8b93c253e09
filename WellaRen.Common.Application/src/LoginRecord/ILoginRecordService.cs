/*
 * Declares login records: a paged list for one user that also returns count through an out
 * parameter, a bool-returning insert, and a single lookup by user id.
 */
using WellaRen.Common.Application.LoginRecord.Dto;
using System.Collections.Generic;

namespace WellaRen.Common.Application.LoginRecord
{
   public interface ILoginRecordService : WellaRen.Common.Test.IDependency
    {
        List<OutputLoginRecord> GetAllLoginRecordByUserId(int id, int pageIndex, int pageSize, out int count);

        bool InsertLoginRecord(InputLoginRecord lr);
        OutputLoginRecord GetLoginRecordByUserId(int id);
    }
}
