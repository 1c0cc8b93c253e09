using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by OperationLogRespository.
    /// </summary>
    public interface IOperationLogRespository : IDependency
    {
    }
}
