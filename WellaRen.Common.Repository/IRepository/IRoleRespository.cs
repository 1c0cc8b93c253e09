using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by RoleRespository.
    /// </summary>
    public interface IRoleRespository : IDependency
    {
    }
}
