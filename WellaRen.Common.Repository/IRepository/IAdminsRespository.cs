using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by AdminsRespository.
    /// </summary>
    public interface IAdminsRespository : IDependency
    {
    }
}
