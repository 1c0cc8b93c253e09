/*
 * Handles project likes and ratings: adding one, listing a project's records with or without a
 * ProjectStatus filter, checking whether a user already has a record, and averaging
 * ProjectStarRate. Reads use Entity or GetQuery from the base class and materialize the results
 * into lists before returning.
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
    public class ProjectStarRespository : Repository<ProjectStar>, IProjectStarRespository, IDependency
    {
        /// <summary>
        /// 添加点赞
        /// </summary>
        public bool AddProjectStar(ProjectStar projectStar)
        {
            return AddEntity(projectStar);
        }
        /// <summary>
        /// 获取项目点赞
        /// </summary>
        public List<ProjectStar> GetProjectStar(int pid, int status)
        {
            var list = Entity.Where(m => m.ProjectId == pid && m.ProjectStatus == status).ToList();
            return list;
        }
        /// <summary>
        /// 获取项目点赞
        /// </summary>
        public List<ProjectStar> GetProjectStar(int pid)
        {
            // Same query as the overload above without the status filter, so records of every
            // ProjectStatus are returned.
            var list = Entity.Where(m => m.ProjectId == pid).ToList();
            return list;
        }
        /// <summary>
        /// 判断点赞是否存在
        /// </summary>
        public bool IsProjectStar(int uid, int pid, int status)
        {
            // Counts records for this user, project and status together; any count above zero
            // means the user already has a like at that status.
            int count = GetQuery().Where(n => n.UserId == uid && n.ProjectId == pid && n.ProjectStatus == status).Count();
            if (count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 平均点赞率
        /// </summary>
        public decimal GetProjectStarRate(int pid, int status)
        {
            // Rows are loaded into memory before averaging; an empty set returns 0 up front
            // instead of averaging nothing.
            var list = Entity.Where(m => m.ProjectId == pid && m.ProjectStatus == status).ToList();
            if (list.Count == 0)
            {
                return 0;
            }
            else
            {
                // Example: rates 4, 5 and 3 average to 4; the result is cast to decimal before
                // returning.
                decimal averrate = (decimal)list.Average(m => m.ProjectStarRate);
                return averrate;
            }
        }
    }
}
