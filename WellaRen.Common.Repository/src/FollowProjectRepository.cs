/*
 * Records which users follow which projects. It counts follows per project or per user, adds and
 * deletes follow rows through the base AddEntity and DeleteEntity and passes back their bool
 * results, and looks up the row for a given user and project pair.
 */
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.Test;
using System.Linq;

namespace WellaRen.Common.Repository
{
    /// <summary>
    /// 关注项目信息DAL
    /// </summary>
    public class FollowProjectRepository : WellaRen.Common.RepositoryBase.Repository<FollowProject>, IFollowProjectRepository, IDependency
    {
        /// <summary>
        /// 查询项目被关注量
        /// </summary>
        public int GetProjectFollowByProjectId(int id)
        {
            return Count(m => m.ProjectId == id);
        }

        /// <summary>
        /// 查询关注项目量
        /// </summary>
        public int GetProjectFollowByUserId(int id)
        {
            return Count(m => m.UserId == id);
        }

        /// <summary>
        /// 插入一条记录
        /// </summary>
        public bool InsertProjectFollow(FollowProject fpProject)
        {
            return AddEntity(fpProject);
        }

        /// <summary>
        /// 查询数据是否存在
        /// </summary>
        public FollowProject GetFollowProjectIsExist(int userId,int projectId)
        {    
            // Returns the row itself, or null, so a record that is found can be passed straight to
            // DeleteFollowProject.
            return GetList(m => m.ProjectId == projectId&&m.UserId==userId).FirstOrDefault(); 
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        public bool DeleteFollowProject(FollowProject fpProject)
        {
            return DeleteEntity(fpProject);
        }
    }
}
