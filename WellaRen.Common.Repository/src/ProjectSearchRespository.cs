/*
 * Records project searches: InsertSearch adds one ProjectSearch through the base AddEntity and
 * returns its success flag, while all reading comes from the inherited Repository members.
 */
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;

namespace WellaRen.Common.Repository
{
    /// <summary>
    /// 查询记录
    /// </summary>
    public class ProjectSearchRespository : Repository<ProjectSearch>, IProjectSearchRespository, IDependency
    {
        /// <summary>
        /// 插入查询记录
        /// </summary>
        public bool InsertSearch(ProjectSearch ps)
        {
            return AddEntity(ps);
        }
    }
}
