using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by AuthLoginsRespository.
    /// </summary>
    public interface IAuthLoginsRespository : IDependency
    {
    }
}
