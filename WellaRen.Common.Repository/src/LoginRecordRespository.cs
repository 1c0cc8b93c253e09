/*
 * Repository for user login records: pages one user's records newest first with a total count,
 * picks that user's latest record, and inserts records through the base AddEntity.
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
    public class LoginRecordRespository : Repository<LoginRecord>, ILoginRecordRespository, IDependency
    {
        public List<LoginRecord> GetAllLoginRecordByUserId(int id, int pageIndex, int pageSize, out int count)
        {
            count = GetQuery().Where(m => m.UserId == id).Count();
            // Same UserId filter as the count above; pageIndex starts at 1, so page 2 of size 20
            // returns records 21 to 40.
            List<LoginRecord> all = GetQuery().Where(m => m.UserId == id).OrderByDescending(m => m.LoginTime).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            return all;
        }

        public LoginRecord GetLoginRecordByUserId(int id)
        {
            // Sorting runs after ToList, so all of the user's records are loaded before the latest
            // LoginTime is picked; null when the user has none.
            var all = GetList(m => m.UserId == id).ToList().OrderByDescending(m => m.LoginTime).FirstOrDefault();
            return all;
        }

        /// <summary>
        /// 新增登录记录信息
        /// </summary>
        /// <param name="lr"></param>
        /// <returns></returns>
        public bool InsertLoginRecord(LoginRecord lr)
        {
            return AddEntity(lr);
        }
    }
}
