/*
 * Manages records of claimed project rewards. It adds records, counts claims per project and
 * reward pair, lists a user's records not marked deleted (all at once or paged, newest AddTime
 * first), and updates chosen fields. InsertBookProjectOutputId adds a record and hands back its
 * generated Id.
 */
namespace WellaRen.Common.Repository
{
    using WellaRen.Common.IRepository;
    using WellaRen.Common.RepositoryBase;
    using WellaRen.Common.Test;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// 领取记录的仓储实现
    /// </summary>
    public class BookProductRecordRespository : Repository<WellaRen.Common.Models.BookProductRecord>, IBookProductRecordRespository, IDependency
    {
        /// <summary>
        /// 设置回报时添加一条领取记录
        /// </summary>
        /// <param name="bpr"></param>
        /// <returns></returns>
        public bool InsertBookProductRecord(Models.BookProductRecord bpr)
        {
            return this.AddEntity(bpr);
        }

        /// <summary>
        /// 获取项目下某个回报项的领取总数
        /// </summary>
        /// <param name="pId">项目ID</param>
        /// <param name="rewardId">回报项ID</param>
        /// <returns></returns>
        public int GetBookProjectCountRecordByProject(int pId, int rewardId)
        {
            // Every claim for the project and reward pair is counted, including records flagged
            // IsDelete, because that flag is not filtered here.
            int count = this.GetList(m => m.ProjectId == pId && m.SupportRewardId == rewardId).Count();
            return count;
        }
        
        /// <summary>
        /// 根据用户id查找领取记录
        /// </summary>
        /// <param name="id">用户id</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页面条数</param>
        /// <param name="count">记录总数</param>
        /// <returns></returns>
        public List<Models.BookProductRecord> GetBookProductListByUId(int id, int pageIndex, int pageSize, out int count)
        {
            List<Models.BookProductRecord> result;
            // The total uses the same user and IsDelete filter as the page query below, so the
            // pager total matches the rows that can be paged through.
            count = this.GetQuery().Where(m => m.UserId == id && m.IsDelete == false).Count();
            // Pages are 1-based. With pageIndex 3 and pageSize 20, the query skips 40 records and
            // returns records 41 to 60 in newest-first order.
            result = this.GetQuery().Where(n => n.UserId == id && n.IsDelete == false).OrderByDescending(m => m.AddTime).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            return result;
        }

        /// <summary>
        /// 根据用户Id获取领取的全部商品
        /// </summary>
        /// <param name="id">用户ID</param>
        /// <returns></returns>
        public List<Models.BookProductRecord> GetBookProductListByUserId(int id)
        {
            List<Models.BookProductRecord> result;
            // This is the same filter and ordering as the paged query, but every record is
            // returned with no Skip or Take.
            result = this.GetQuery().Where(n => n.UserId == id && n.IsDelete == false).OrderByDescending(m => m.AddTime).ToList();
            return result;
        }

        /// <summary>
        /// 画册详单 根据Id修改单
        /// </summary>
        /// <param name="bookProductRecord"></param>
        /// <param name="Field"></param>
        /// <returns></returns>
        public bool UpdateBookProductRecord(Models.BookProductRecord bookProductRecord, List<string> Field)
        {
            // Field lists the property names UpdateEntity should write. The catch rethrows
            // unchanged, so any exception from the update reaches the caller with its original
            // stack.
            try
            {
                return this.UpdateEntity(bookProductRecord, Field);
            }
            catch (Exception)
            {
                throw;
            }
        }
        public int InsertBookProjectOutputId(Models.BookProductRecord bp)
        {
            var result = this.AddEntityOutId(bp);
            // A null result from AddEntityOutId is returned as 0. Otherwise the saved entity's Id
            // is returned.
            if (result==null)
            {
                return 0;
            }
            return result.Id;
        }
    }
}
