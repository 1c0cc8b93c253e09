/*
 * Declares project follows: counts by project or by user id, insert and delete of a follow, and a
 * lookup by user and project ids.
 */
using WellaRen.Common.Application.FollowProject.Dto;
using WellaRen.Common.Test;

namespace WellaRen.Common.Application.FollowProject
{
    public interface IFollowProjectService : IDependency
    {
        int GetProjectFollowByProjectId(int id);
        int GetProjectFollowByUserId(int id);
        bool InsertProjectFollow(InputFollowProject fpProject);
        OutputFollowProject GetFollowProjectIsExist(int userId, int projectId);
        bool DeleteFollowProject(InputFollowProject fpProject);
    }
}
