/*
 * Declares project bookings: inserts returning a flag or an int id, counts and money totals per
 * project or user, nullable copy counts, and user booking lists filtered alongside isBook, paged
 * or whole.
 */
using WellaRen.Common.Application.BookProject.Dto;
using WellaRen.Common.Test;
using System.Collections.Generic;

namespace WellaRen.Common.Application.BookProject
{
    public interface IBookProjectService : IDependency
    {
        /// <summary>
        /// Returns only a bool; the sibling InsertBookProjectOutputId returns an int for the same
        /// input type.
        /// </summary>
        bool InsertBookProject(InputBookProject bp);

        int InsertBookProjectOutputId(InputBookProject bp);

        int GetBookProjectCount(int id);

        int GetBookProjectCountByProject(int pId);

        /// <summary>
        /// Returns int?, so callers must handle a null rather than assume zero.
        /// </summary>
        int? GetSubscriptionCopies(int pId);

        /// <summary>
        /// Paged overload: count receives the total, while the other overload takes the same id and
        /// isBook without paging.
        /// </summary>
        List<OutputBookProject> GetBookProjectListByUserId(int id, bool isBook, int pageIndex, int pageSize, out int count);

        List<OutputBookProject> GetBookProjectListByUserId(int id, bool isBook);

        /// <summary>
        /// 统计众筹项目的总份数
        /// </summary>
        long SetIndexCount();

        /// <summary>
        /// 项目预约份额总金额
        /// </summary>
        int BookProjectMoney(int id);

        int GetProjectCountByProject(int pId);
        
        /// <summary>
        /// 认购份数
        /// </summary>
        int? GetBookSubscriptionCopies(int pId);

        /// <summary>
        /// 认购项目是单认购/否(单笔)
        /// </summary>
        int GetSingleCountTrueByProjectId(int userId, int projectId);

        /// <summary>
        /// 认购项目不是单认购/是(多笔)
        /// </summary>
        int GetSingleCountFalseByProjectId(int userId, int projectId);

        /// <summary>
        /// The bool flag is a third selector beside the user and project ids.
        /// </summary>
        int GetBuyCountByProjectId(int userId, int projectId, bool flag);

        int GetProjectsByUserIdAndPId(int userId, int pId);

        /// <summary>
        /// status defaults to false when omitted, and the result is decimal, unlike the int total
        /// from BookProjectMoney.
        /// </summary>
        decimal GetBookProjectByProjectId(int projectId, bool status = false);
    }
}
