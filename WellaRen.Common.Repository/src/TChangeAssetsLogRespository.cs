/*
 * Pages a user's asset change log and inserts new log entries. Results are filtered by user and an
 * inclusive date range, optionally narrowed by category. Each page is ordered newest first. The
 * total match count comes back through an out parameter, so callers can work out how many pages
 * there are.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;

namespace WellaRen.Common.Repository
{
    public class TChangeAssetsLogRespository : Repository<TChangeAssetsLog>, ITChangeAssetsLogRespository, IDependency
    {
        public List<TChangeAssetsLog> GetChangeAssetsLogs(int uId, int pageIndex, int pageSize, DateTime start, DateTime end, int category, out int count)
        {
            // A category of 0 means all categories; any other value filters on that exact
            // category.
            if (category == 0)
            {
                count = GetQuery().Where(n => n.UserId == uId && n.AddDate >= start && n.AddDate <= end).Count();
                // pageIndex is 1-based: with pageIndex 3 and pageSize 10, rows 21–30 are returned.
                // The count comes from a separate query with the same filter.
                return GetQuery().Where(n => n.UserId == uId && n.AddDate >= start && n.AddDate <= end).OrderByDescending(m => m.AddDate).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            }
            else
            {
                count = GetQuery().Where(n => n.UserId == uId && n.AddDate >= start && n.AddDate <= end && n.Category == category).Count();
                return GetQuery().Where(n => n.UserId == uId && n.AddDate >= start && n.AddDate <= end && n.Category == category).OrderByDescending(m => m.AddDate).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            }
        }

        public bool InsertChangeAssetsLog(TChangeAssetsLog changeAssetsLog)
        {
            return AddEntity(changeAssetsLog);
        }
    }
}
