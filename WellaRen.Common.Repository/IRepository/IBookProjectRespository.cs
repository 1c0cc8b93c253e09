/*
 * Declares BookProject access: inserts returning bool or an int id, per-project and per-user
 * counts, subscription copies, per-user lists paged or unpaged, money and index totals, and a
 * decimal sum by project.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by BookProjectRespository.
    /// </summary>
    public interface IBookProjectRespository : IDependency
    {
        bool InsertBookProject(BookProject bp);
        int InsertBookProjectOutputId(BookProject bp);
        int GetBookProjectCount(int id);
        int GetBookProjectCountByProject(int pId);
        /// <summary>
        /// Returns int?, so callers must handle null, unlike the int count methods beside it.
        /// </summary>
        int? GetBookSubscriptionCopies(int pId);
        int GetProjectCountByProject(int pId);
        int? GetSubscriptionCopies(int pId);
        /// <summary>
        /// Paged overload: isBook selects the records, and count is written through the out
        /// parameter.
        /// </summary>
        List<BookProject> GetBookProjectListByUserId(int id, bool isBook, int pageIndex, int pageSize, out int count);
        List<BookProject> GetBookProjectListByUserId(int id, bool isBook);
        int BookProjectMoney(int id);
        /// <summary>
        /// Returns long, while IUsersRespository.SetIndexCount returns int.
        /// </summary>
        long SetIndexCount();
        int GetSingleCountTrueByProjectId(int userId, int projectId);
        int GetSingleCountFalseByProjectId(int userId, int projectId);
        int GetBuyCountByProjectId(int userId, int projectId, bool flag);
        int GetProjectsByUserIdAndPId(int userId, int pId);
        /// <summary>
        /// isBook defaults to true when omitted.
        /// </summary>
        int GetUserProjectCount(int userId, int projectId, bool isBook = true);
        /// <summary>
        /// status defaults to false, and the result is decimal rather than a count.
        /// </summary>
        decimal GetBookProjectByProjectId(int projectId, bool status=false);
    }
}
