using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by ModuleRespository.
    /// </summary>
    public interface IModuleRespository : IDependency
    {
    }
}
