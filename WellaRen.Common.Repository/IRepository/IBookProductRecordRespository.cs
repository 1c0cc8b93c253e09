/*
 * Declares BookProductRecord writes and reads: insert returning bool or a new int id, a count by
 * project and reward, per-user lists paged or unpaged, and an update.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// 领取记录的仓储实现(BookProductRecordRespository)
    /// </summary>
    public interface IBookProductRecordRespository : IDependency
    {
        bool InsertBookProductRecord(Models.BookProductRecord bpr);
        int GetBookProjectCountRecordByProject(int pId, int rewardId);
        List<Models.BookProductRecord> GetBookProductListByUId(int id, int pageIndex, int pageSize, out int count);
        List<Models.BookProductRecord> GetBookProductListByUserId(int id);
        /// <summary>
        /// Takes the record plus a List&lt;string&gt; named Field, the same update shape used by
        /// other repositories in this namespace.
        /// </summary>
        bool UpdateBookProductRecord(Models.BookProductRecord bookProductRecord, List<string> Field);
        int InsertBookProjectOutputId(Models.BookProductRecord bp);
    }
}
