using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Settings
{
    /// <summary>
    /// 支付设置仓储
    /// </summary>
    public partial interface IStandardPayRepository : IBaseRepository<Data.Model.Settings.StandardPay, int>
    {    }
}
