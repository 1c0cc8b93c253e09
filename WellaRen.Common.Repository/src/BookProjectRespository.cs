/*
 * Reads and writes BookProject rows. Each row links a user (UserId) to a project (ProjectId) and
 * carries an IsBook flag, a BookNum count and a BookMoney amount. Queries go through the inherited
 * GetList, GetQuery and Count helpers and filter on UserId, ProjectId and IsBook, so several
 * methods come in pairs that differ only in the IsBook value. Totals come either from LINQ Sum or
 * from loops that count missing values as zero, and inserts go through AddEntity or
 * AddEntityOutId.
 */
using WellaRen.Common.Test;
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WellaRen.Common.Repository
{
    public class BookProjectRespository:Repository<BookProject>,IBookProjectRespository,IDependency
    {
        /// <summary>
        /// 新增预约人数
        /// </summary>
        /// <param name="bp"></param>
        /// <returns></returns>
        public bool InsertBookProject(BookProject bp)
        {
            return AddEntity(bp);
        }

        /// <summary>
        /// 新增预约人数并返回ID
        /// </summary>
        /// <param name="bp"></param>
        /// <returns></returns>
        public int InsertBookProjectOutputId(BookProject bp)
        {
            var entity = AddEntityOutId(bp);
            // A null result from AddEntityOutId is returned as 0, so 0 marks a failed insert;
            // otherwise the new row's Id is returned.
            if (entity == null)
            {
                return 0;
            }
            else
            {
                return entity.Id;
            }
        }

        /// <summary>
        /// 获取预约记录
        /// </summary>
        /// <param name="id">用户ID</param>
        /// <returns></returns>
        public int GetBookProjectCount(int id)
        {
            var bpList = GetList(m => m.UserId == id && m.IsBook == false).Distinct().ToList();


            // Counts distinct projects, not rows: a user with IsBook false rows on projects 3, 3
            // and 5 fills the set with {3, 5}, and the method returns 2; a null ProjectId counts
            // as one entry of its own.
            HashSet<int?> hr = new HashSet<int?>();
            foreach (var bp in bpList)
            {
                hr.Add(bp.ProjectId);
            }
            int j = hr.Count;
            return j;
        }

        public int GetBookProjectCountByProject(int pId)
        {
            // Counts distinct users with IsBook false rows on the project, so a user with several
            // rows counts once; GetProjectCountByProject gives the same count for IsBook true
            // rows.
            int i =GetList((m => m.ProjectId == pId && m.IsBook == false)).Select(n => n.UserId).Distinct().Count();
            return i;
        }

        public int? GetBookSubscriptionCopies(int pId)
        {
            // Adds up BookNum over the project's IsBook false rows; GetSubscriptionCopies does the
            // same over IsBook true rows.
            int? i = GetList(m => m.ProjectId == pId && m.IsBook == false).Sum(n => n.BookNum);
            return i;
        }

        public int GetProjectCountByProject(int pId)
        {
            int i = GetList((m => m.ProjectId == pId && m.IsBook == true)).Select(n => n.UserId).Distinct().Count();
            return i;
        }

        public int? GetSubscriptionCopies(int pId)
        {
            int? i = GetList(m => m.ProjectId == pId && m.IsBook == true).Sum(n => n.BookNum);
            return i;
        }

        public List<BookProject> GetBookProjectListByUserId(int id, bool isBook, int pageIndex, int pageSize, out int count)
        {
            // The total is counted over the full filtered set before paging, so it holds the
            // number of all matching rows, not the size of the returned page.
            count = GetQuery().Where(m => m.UserId == id && m.IsBook == isBook).Count();
            // pageIndex is 1-based: pageIndex 3 with pageSize 10 skips 20 rows and returns rows 21
            // to 30, newest AddTime first.
            return GetQuery().Where(n => n.UserId == id && n.IsBook == isBook).OrderByDescending(m => m.AddTime).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
        }

        public List<BookProject> GetBookProjectListByUserId(int id, bool isBook)
        {
            // The unpaged form of the overload above, returning every matching row, newest first.
            return GetQuery().Where(n => n.UserId == id && n.IsBook == isBook).OrderByDescending(m => m.AddTime).ToList();
        }
        /// <summary>
        /// 统计BookProject表中预约项目金额
        /// </summary>
        /// <returns></returns>
        public int BookProjectMoney(int id)
        {
            var bms = GetList(m => m.IsBook == true && m.ProjectId == id).ToList();
            int j = 0;
            foreach (var bm in bms)
            {
                // A null amount is set to 0 on the loaded object itself before it is added, so it
                // contributes nothing.
                if (bm.BookMoney == null)
                {
                    bm.BookMoney = 0;
                }
                // Each amount goes through Convert.ToInt32 on its own, so fractional values are
                // rounded row by row before summing: 10.5 and 20.5 become 10 and 20 (round half to
                // even), giving 30 rather than 31.
                j = j + Convert.ToInt32(bm.BookMoney);
            }
            return j;
        }

        /// <summary>
        /// 预约项目收益统计
        /// </summary>
        /// <returns></returns>
        public long SetIndexCount()
        {
            // Uses the same per-row conversion as BookProjectMoney, but over IsBook true rows of
            // every project. The total is a long, so the sum may pass the int range, but each
            // single amount must still fit in an int.
            var bms = GetList(m => m.IsBook == true).ToList();
            long i = 0;
            foreach (var bm in bms)
            {
                if (bm.BookMoney==null)
                {
                    bm.BookMoney = 0;
                }
               i = i + Convert.ToInt32(bm.BookMoney);
            }
            return i;
        }
        /// <summary>
        /// 根据ID和ID查询记录集数量ISBook为true
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="projectId">项目id</param>
        /// <returns></returns>
        public int GetSingleCountTrueByProjectId(int userId, int projectId)
        {
            // Gives the same count as GetUserProjectCount(userId, projectId, true);
            // GetSingleCountFalseByProjectId matches the false case.
            return Count(m => m.UserId == userId && m.ProjectId == projectId && m.IsBook == true);
        }
        /// <summary>
        /// 根据ID和ID查询记录集数量ISBook为false
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="projectId">项目id</param>
        /// <returns></returns>
        public int GetSingleCountFalseByProjectId(int userId, int projectId)
        {
            return Count(m => m.UserId == userId && m.ProjectId == projectId && m.IsBook == false);
        }
        /// <summary>
        /// 统计预购
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public int GetBuyCountByProjectId(int userId, int projectId, bool flag)
        {
            int j = 0;
            var list = GetList(m => m.UserId == userId&&m.ProjectId==projectId&&m.IsBook==flag).ToList();
            foreach (var item in list)
            {
                // Convert.ToInt32 turns a null BookNum into 0, so rows without a count add
                // nothing: rows of 2, null and 3 give 5.
                j = j + Convert.ToInt32(item.BookNum);
            }
            return j;
        }

        public int GetProjectsByUserIdAndPId(int userId, int pId)
        {
            // Counts the user's rows on the project whatever their IsBook value, so it equals the
            // sum of the true and false results of GetUserProjectCount.
            return Count(m => m.UserId == userId && m.ProjectId == pId);
        }
        /// <summary>
        /// 根据项目ID和用户ID查询次数
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="projectId">项目ID</param>
        /// <param name="isBook">true为购买，false为预约</param>
        /// <returns></returns>
        public int GetUserProjectCount(int userId, int projectId, bool isBook = true)
        {
            return Count(m => m.UserId == userId && m.ProjectId == projectId && m.IsBook == isBook);
        }
        /// <summary>
        /// 根据项目查询预购统计
        /// </summary>
        /// <param name="projectId">项目ID</param>
        /// <param name="status">预约，购买，默认false</param>
        /// <returns></returns>
        public decimal GetBookProjectByProjectId(int projectId, bool status=false)
        {
            // The existence check runs the filtered query once and the sum runs it again; with no
            // matching rows the method returns 0 and no sum is taken.
            if (GetList(m => m.ProjectId == projectId&&m.IsBook==status).Count()>0)
            {
               // Convert.ToDecimal turns a null total into 0.
               return Convert.ToDecimal(GetList(m => m.ProjectId == projectId && m.IsBook == status).Sum(m => m.BookMoney));
            }
            return 0;
        }
    }
}
