/*
 * Declares ProjectComment access: a paged list by project id, an add returning bool, and a list by
 * id.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by ProjectCommentRepository.
    /// </summary>
    public interface IProjectCommentRepository : IDependency
    {
        /// <summary>
        /// The out count parameter is spelled cout here.
        /// </summary>
        List<ProjectComment> GetProjectComments(int pId, int pageIndex, int pageSize, out int cout);
        bool AddComment(ProjectComment projectComment);
        List<ProjectComment> GetCommentById(int id);
    }
}
