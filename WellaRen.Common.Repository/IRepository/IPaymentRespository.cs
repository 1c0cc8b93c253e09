using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by PaymentRespository.
    /// </summary>
    public interface IPaymentRespository : IDependency
    {
    }
}
