/*
 * Looks up the ProjectTrendsTime record for a project: GetProjectTrendsById matches ProjectId, not
 * a record key, through the base SingleOrDefault.
 */
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;

namespace WellaRen.Common.Repository
{
    public class ProjectTrendsTimeRespository : Repository<ProjectTrendsTime>, IProjectTrendsTimeRespository, IDependency
    {
        public ProjectTrendsTime GetProjectTrendsById(int id)
        {
            return SingleOrDefault(m => m.ProjectId == id);
        }
    }
}
