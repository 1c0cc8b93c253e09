/*
 * Declares follow-record access: counts by project or user id, insert, an existence lookup by user
 * and project, and delete.
 */
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// 关注项目信息DAL(FollowProjectRepository)
    /// </summary>
    public interface IFollowProjectRepository : IDependency
    {
        int GetProjectFollowByProjectId(int id);
        int GetProjectFollowByUserId(int id);
        bool InsertProjectFollow(FollowProject fpProject);
        /// <summary>
        /// Returns a FollowProject object rather than a bool, despite the IsExist name.
        /// </summary>
        FollowProject GetFollowProjectIsExist(int userId,int projectId);
        bool DeleteFollowProject(FollowProject fpProject);
    }
}
