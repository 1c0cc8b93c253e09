using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Banks;

namespace MeltaRo.P2P.Data.Repositories.Banks
{
    /// <summary>
    /// 支付接口仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IPaymentRepository))]
    public class PaymentRepository : EFRepositoryBase<Data.Model.Banks.Payment, int>, IPaymentRepository
    {
    }
}
