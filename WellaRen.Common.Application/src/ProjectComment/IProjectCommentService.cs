using WellaRen.Common.Application.ProjectComment.Dto;
using System.Collections.Generic;

namespace WellaRen.Common.Application.ProjectComment
{
    /// <summary>
    /// Service contract for project comments.
    /// </summary>
    public interface IProjectCommentService : WellaRen.Common.Test.IDependency
    {
        /// <summary>
        /// 根据项目ID获取评论列表
        /// </summary>
        /// <param name="pId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        List<OutputProjectComment> GetProjectComments(int pId, int pageIndex, int pageSize, out int cout);

        /// <summary>
        /// 添加评论
        /// </summary>
        /// <param name="projectComment"></param>
        /// <returns></returns>
        bool AddComment(InputProjectComment projectComment);

        /// <summary>
        /// Returns a list even though it takes a single id.
        /// </summary>
        List<OutputProjectComment> GetCommentById(int id);
    }
}
