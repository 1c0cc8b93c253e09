/*
 * Declares LuckyRecord access: a read taking an int count and returning a list, plus an insert
 * returning bool.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by UserLuckyRecordRespository.
    /// </summary>
    public interface IUserLuckyRecordRespository : IDependency
    {
        List<LuckyRecord> GetUserLuckyRecord(int count);
        bool InsertUserLuckyRecord(LuckyRecord lr);
    }
}
