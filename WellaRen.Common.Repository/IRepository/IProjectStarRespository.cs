/*
 * Declares ProjectStar access by project id, optionally narrowed by an int status: add, lists, a
 * per-user check and a rate.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by ProjectStarRespository.
    /// </summary>
    public interface IProjectStarRespository : IDependency
    {
        bool AddProjectStar(ProjectStar projectStar);
        List<ProjectStar> GetProjectStar(int pid, int status);
        List<ProjectStar> GetProjectStar(int pid);
        bool IsProjectStar(int uid, int pid, int status);
        /// <summary>
        /// The rate comes back as decimal.
        /// </summary>
        decimal GetProjectStarRate(int pid, int status);
    }
}
