using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by NavigationRespository.
    /// </summary>
    public interface INavigationRespository : IDependency
    {
    }
}
