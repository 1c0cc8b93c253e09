using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by UserLevelRespository.
    /// </summary>
    public interface IUserLevelRespository : IDependency
    {
    }
}
