/*
 * Backs project comments: a paged list of a project's top-level comments with status 1, inserting
 * a comment, and listing the comments one user posted today. Reads go through the base class's
 * paging and filtering helpers, and inserts go through AddEntity.
 */
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WellaRen.Common.Repository
{
    public class ProjectCommentRepository : Repository<ProjectComment>, IProjectCommentRepository, IDependency
    {
        /// <summary>
        /// 获取项目点评信息
        /// </summary>
        public List<ProjectComment> GetProjectComments(int pId, int pageIndex, int pageSize, out int cout)
        {
            // Keeps comments on project pId with status 1 that reply to nothing
            // (CommentReferenceId null or 0), lets the base paging helper order them by
            // CommentTime and cut out the page, and fills cout from that helper.
            var proList = GetPageDataByDateTimeOrder(n => n.ProjectId == pId && n.status == 1 && (n.CommentReferenceId == null || n.CommentReferenceId == 0), n => n.CommentTime, pageIndex, pageSize, out cout).ToList();
            if (proList != null)
            {
                return proList;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 发表点评
        /// </summary>
        public bool AddComment(ProjectComment projectComment)
        {
            return AddEntity(projectComment);
        }

        /// <summary>
        /// 根据Id获取点评信息
        /// </summary>
        public List<ProjectComment> GetCommentById(int id)
        {
            // Midnight today by the local clock; with dateTime2 it bounds a one-day window, e.g.
            // 00:00 on a day up to 00:00 the next, and both ends are exclusive, so a comment
            // stamped exactly at midnight falls outside it.
            DateTime dateTime1 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            DateTime dateTime2 = dateTime1.AddDays(1);
            // id is matched against FromUserId rather than a comment key, so the result is every
            // comment that user posted within today's window.
            var list = GetList(m => m.FromUserId == id && m.CommentTime > dateTime1 && m.CommentTime < dateTime2).ToList();
            return list;
        }
    }
}
