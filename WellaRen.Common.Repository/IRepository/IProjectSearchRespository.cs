/*
 * Declares one write, InsertSearch, that stores a ProjectSearch record and returns bool.
 */
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// 查询记录(ProjectSearchRespository)
    /// </summary>
    public interface IProjectSearchRespository : IDependency
    {
        bool InsertSearch(ProjectSearch ps);
    }
}
