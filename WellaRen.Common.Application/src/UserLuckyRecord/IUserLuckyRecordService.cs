/*
 * Declares a read of lucky records that takes an int named count, and a bool-returning insert.
 */
using WellaRen.Common.Application.UserLuckyRecord.Dto;
using System.Collections.Generic;

namespace WellaRen.Common.Application.UserLuckyRecord
{
    public interface IUserLuckyRecordService : WellaRen.Common.Test.IDependency
    {
        List<OutputUserLuckyRecord> GetUserLuckyRecord(int count);
        bool InsertUserLuckyRecord(InputUserLuckyRecord lr);
    }
}
