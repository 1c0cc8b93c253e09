using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by AuthenticationRespository.
    /// </summary>
    public interface IAuthenticationRespository : IDependency
    {
    }
}
