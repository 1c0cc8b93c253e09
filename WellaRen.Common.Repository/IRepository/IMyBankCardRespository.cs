using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by MyBankCardRespository.
    /// </summary>
    public interface IMyBankCardRespository : IDependency
    {
    }
}
