/*
 * Declares LoginRecord access per user id: a paged list with an out count, a single record, and an
 * insert returning bool.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by LoginRecordRespository.
    /// </summary>
    public interface ILoginRecordRespository : IDependency
    {
        List<LoginRecord> GetAllLoginRecordByUserId(int id, int pageIndex, int pageSize, out int count);
        LoginRecord GetLoginRecordByUserId(int id);
        bool InsertLoginRecord(LoginRecord lr);
    }
}
