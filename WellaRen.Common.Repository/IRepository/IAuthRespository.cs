using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by AuthRespository.
    /// </summary>
    public interface IAuthRespository : IDependency
    {
    }
}
