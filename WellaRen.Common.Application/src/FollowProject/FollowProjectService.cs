/*
 * Wraps the follow-project repository. Follow counts per project or per user pass straight
 * through. Writes map InputFollowProject to Models.FollowProject before the repository call. The
 * existence check maps the found model back to OutputFollowProject. Every mapping call registers
 * its map on AutoMapper first.
 */
using AutoMapper;
using WellaRen.Common.Application.FollowProject.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.FollowProject
{
    /// <summary>
    /// 关注项目：关注记录在 DTO 与 Models.FollowProject 之间映射；删除按记录的 Id 进行。
    /// </summary>
    public class FollowProjectService : IFollowProjectService
    {
        private IFollowProjectRepository _followProject;

        public FollowProjectService(IFollowProjectRepository followProject)
        {
            this._followProject = followProject;
        }

        /// <summary>
        /// The int comes from the repository unchanged, with no mapping.
        /// </summary>
        public int GetProjectFollowByProjectId(int id)
        {
            return _followProject.GetProjectFollowByProjectId(id);
        }

        public int GetProjectFollowByUserId(int id)
        {
            return _followProject.GetProjectFollowByUserId(id);
        }

        /// <summary>
        /// The DTO is mapped property by property to a model. The bool result is whatever the
        /// repository's insert returns.
        /// </summary>
        public bool InsertProjectFollow(InputFollowProject fpProject)
        {
            Mapper.CreateMap<InputFollowProject, Models.FollowProject>();
            return _followProject.InsertProjectFollow(Mapper.Map<InputFollowProject, Models.FollowProject>(fpProject));
        }

        /// <summary>
        /// Both keys go to the repository, and the record it returns for that user and project pair
        /// is mapped to the output DTO.
        /// </summary>
        public OutputFollowProject GetFollowProjectIsExist(int userId, int projectId)
        {
            Mapper.CreateMap<Models.FollowProject, OutputFollowProject>();
            return Mapper.Map<Models.FollowProject, OutputFollowProject>(_followProject.GetFollowProjectIsExist(userId, projectId));
        }

        /// <summary>
        /// Uses the same input-to-model mapping as InsertProjectFollow and hands the resulting
        /// model to the repository's delete.
        /// </summary>
        public bool DeleteFollowProject(InputFollowProject fpProject)
        {
            Mapper.CreateMap<InputFollowProject, Models.FollowProject>();
            return _followProject.DeleteFollowProject(Mapper.Map<InputFollowProject, Models.FollowProject>(fpProject));
        }
    }
}
