/*
 * Forwards project comments between callers and IProjectCommentRepository. AddComment maps
 * InputProjectComment to Models.ProjectComment, and reads map repository models to
 * OutputProjectComment, each after registering its type pair with the static Mapper.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.ProjectComment.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.ProjectComment
{
    /// <summary>
    /// 项目评论：评论在 DTO 与 Models.ProjectComment 之间映射，分页与总数原样传出。
    /// </summary>
    public class ProjectCommentService : IProjectCommentService
    {
        private IProjectCommentRepository _comment;

        public ProjectCommentService(IProjectCommentRepository comment)
        {
            this._comment = comment;
        }

        public List<OutputProjectComment> GetProjectComments(int pId, int pageIndex, int pageSize, out int cout)
        {
            Mapper.CreateMap<Models.ProjectComment, OutputProjectComment>();
            // cout is assigned by the repository call before Select and ToList copy each row.
            return _comment.GetProjectComments(pId, pageIndex, pageSize, out cout).Select(Mapper.Map<Models.ProjectComment, OutputProjectComment>).ToList();
        }

        public bool AddComment(InputProjectComment projectComment)
        {
            Mapper.CreateMap<InputProjectComment, Models.ProjectComment>();
            return _comment.AddComment(Mapper.Map<InputProjectComment, Models.ProjectComment>(projectComment));
        }

        public List<OutputProjectComment> GetCommentById(int id)
        {
            Mapper.CreateMap<Models.ProjectComment, OutputProjectComment>();
            // Although it takes a single id, this returns a list with one OutputProjectComment for
            // each row the repository yields for that id.
            return _comment.GetCommentById(id).Select(Mapper.Map<Models.ProjectComment, OutputProjectComment>).ToList();
        }
    }
}
