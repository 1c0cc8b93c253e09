using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Banks
{
    /// <summary>
    /// 支付接口仓储
    /// </summary>
    public partial interface IPaymentRepository : IBaseRepository<Data.Model.Banks.Payment, int>
    {    }
}
