/*
 * Stores LuckyRecord entries through AddEntity and reads back the most recent ones ordered by
 * WinningTime.
 */
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;
using System.Collections.Generic;
using System.Linq;

namespace WellaRen.Common.Repository
{
    public class UserLuckyRecordRespository : Repository<LuckyRecord>, IUserLuckyRecordRespository, IDependency
    {
        public List<LuckyRecord> GetUserLuckyRecord(int count)
        {
            // Sorts newest WinningTime first and takes count rows; e.g. count 5 gives the five
            // latest, fewer if fewer exist, and 0 gives an empty list.
            return GetQuery().OrderByDescending(n => n.WinningTime).Take(count).ToList();
        }


        public bool InsertUserLuckyRecord(LuckyRecord lr)
        {
            return AddEntity(lr);
        }
    }
}
