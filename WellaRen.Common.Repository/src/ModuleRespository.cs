/*
 * Gives Module entities the generic data access of Repository<Module>, adding no members of its
 * own.
 */
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.Test;
namespace WellaRen.Common.Repository
{
    public class ModuleRespository : Repository<Module>, IModuleRespository, IDependency
    {
    }
}
