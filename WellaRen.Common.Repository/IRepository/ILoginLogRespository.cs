using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by LoginLogRespository.
    /// </summary>
    public interface ILoginLogRespository : IDependency
    {
    }
}
