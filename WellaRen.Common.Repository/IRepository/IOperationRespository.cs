using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by OperationRespository.
    /// </summary>
    public interface IOperationRespository : IDependency
    {
    }
}
