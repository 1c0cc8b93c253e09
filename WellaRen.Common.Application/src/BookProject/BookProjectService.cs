/*
 * Records project bookings and subscriptions, and answers count and amount questions about them
 * through the injected repository. The insert methods first map InputBookProject to
 * Models.BookProject. The two list methods map results back to OutputBookProject, whose ProjectId
 * is a plain int. Every count, copies and money method returns the repository's value with no
 * mapping or arithmetic here. Each mapping method registers its map on the static AutoMapper
 * Mapper right before use.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.BookProject.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.BookProject
{
    /// <summary>
    /// 项目预约/认购：记录在 DTO 与 Models.BookProject 之间映射，计数与金额由仓储统计。
    /// </summary>
    public class BookProjectService : IBookProjectService
    {
        private IBookProjectRespository _bookProject;

        public BookProjectService(IBookProjectRespository bookProject)
        {
            this._bookProject = bookProject;
        }

        public bool InsertBookProject(InputBookProject bp)
        {
            Mapper.CreateMap<InputBookProject, Models.BookProject>();
            return _bookProject.InsertBookProject(Mapper.Map<InputBookProject, Models.BookProject>(bp));
        }

        public int InsertBookProjectOutputId(InputBookProject bp)
        {
            Mapper.CreateMap<InputBookProject, Models.BookProject>();
            // Uses the same input mapping as InsertBookProject, but returns the repository's int
            // instead of a bool.
            return _bookProject.InsertBookProjectOutputId(Mapper.Map<InputBookProject, Models.BookProject>(bp));
        }

        public int GetBookProjectCount(int id)
        {
            return _bookProject.GetBookProjectCount(id);
        }

        public int GetBookProjectCountByProject(int pId)
        {
            return _bookProject.GetBookProjectCountByProject(pId);
        }

        /// <summary>
        /// The nullable result is passed straight through, so callers must handle null themselves.
        /// </summary>
        public int? GetSubscriptionCopies(int pId)
        {
            return _bookProject.GetSubscriptionCopies(pId);
        }

        public List<OutputBookProject> GetBookProjectListByUserId(int id, bool isBook, int pageIndex, int pageSize, out int count)
        {
            Mapper.CreateMap<Models.BookProject, OutputBookProject>();
            // Paged overload: isBook, pageIndex and pageSize are forwarded as given, and count is
            // set by the repository.
            return _bookProject.GetBookProjectListByUserId(id, isBook, pageIndex, pageSize, out count).Select(Mapper.Map<Models.BookProject, OutputBookProject>).ToList();
        }

        public List<OutputBookProject> GetBookProjectListByUserId(int id, bool isBook)
        {
            Mapper.CreateMap<Models.BookProject, OutputBookProject>();
            // Unpaged overload of the same query, taking the same isBook argument.
            return _bookProject.GetBookProjectListByUserId(id, isBook).Select(Mapper.Map<Models.BookProject, OutputBookProject>).ToList();
        }

        /// <summary>
        /// Returns a long, unlike the int counts around it; the value is the repository's.
        /// </summary>
        public long SetIndexCount()
        {
            return _bookProject.SetIndexCount();
        }

        public int BookProjectMoney(int id)
        {
            return _bookProject.BookProjectMoney(id);
        }

        public int GetProjectCountByProject(int pId)
        {
            return _bookProject.GetProjectCountByProject(pId);
        }

        public int? GetBookSubscriptionCopies(int pId)
        {
            return _bookProject.GetBookSubscriptionCopies(pId);
        }

        public int GetSingleCountTrueByProjectId(int userId, int projectId)
        {
            return _bookProject.GetSingleCountTrueByProjectId(userId, projectId);
        }

        public int GetSingleCountFalseByProjectId(int userId, int projectId)
        {
            return _bookProject.GetSingleCountFalseByProjectId(userId, projectId);
        }

        public int GetBuyCountByProjectId(int userId, int projectId, bool flag)
        {
            // flag is forwarded unchanged; this method and the True and False variants above each
            // return the repository's int directly.
            return _bookProject.GetBuyCountByProjectId(userId, projectId, flag);
        }

        public int GetProjectsByUserIdAndPId(int userId, int pId)
        {
            return _bookProject.GetProjectsByUserIdAndPId(userId, pId);
        }

        /// <summary>
        /// status defaults to false; C# compiles that default into each calling site, so changing
        /// it affects only callers compiled afterwards.
        /// </summary>
        public decimal GetBookProjectByProjectId(int projectId, bool status = false)
        {
            return _bookProject.GetBookProjectByProjectId(projectId, status);
        }
    }
}
