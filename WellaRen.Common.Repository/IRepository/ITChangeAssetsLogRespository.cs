/*
 * Declares TChangeAssetsLog access: a paged read per user bounded by start and end DateTime and an
 * int category, with an out count, plus an insert.
 */
using System;
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by TChangeAssetsLogRespository.
    /// </summary>
    public interface ITChangeAssetsLogRespository : IDependency
    {
        List<TChangeAssetsLog> GetChangeAssetsLogs(int uId, int pageIndex, int pageSize, DateTime start, DateTime end, int category, out int count);
        bool InsertChangeAssetsLog(TChangeAssetsLog changeAssetsLog);
    }
}
