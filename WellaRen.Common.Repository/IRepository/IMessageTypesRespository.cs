using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by MessageTypesRespository.
    /// </summary>
    public interface IMessageTypesRespository : IDependency
    {
    }
}
