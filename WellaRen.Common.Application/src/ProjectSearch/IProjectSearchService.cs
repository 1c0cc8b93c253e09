/*
 * Declares one operation, inserting a project search record with a bool result.
 */
using WellaRen.Common.Application.ProjectSearch.Dto;

namespace WellaRen.Common.Application.ProjectSearch
{
   public interface IProjectSearchService : WellaRen.Common.Test.IDependency
    {
        bool InsertSearch(InputProjectSearch ps);
    }
}
