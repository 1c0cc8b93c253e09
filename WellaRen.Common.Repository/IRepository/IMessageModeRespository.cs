using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by MessageModeRespository.
    /// </summary>
    public interface IMessageModeRespository : IDependency
    {
    }
}
