/*
 * Declares one read returning a single ProjectTrendsTime record for an int id.
 */
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by ProjectTrendsTimeRespository.
    /// </summary>
    public interface IProjectTrendsTimeRespository : IDependency
    {
        ProjectTrendsTime GetProjectTrendsById(int id);
    }
}
