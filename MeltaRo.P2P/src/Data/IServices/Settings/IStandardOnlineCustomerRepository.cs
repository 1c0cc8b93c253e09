using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Settings
{
    /// <summary>
    /// 在线客服仓储
    /// </summary>
    public partial interface IStandardOnlineCustomerRepository : IBaseRepository<Data.Model.Settings.StandardOnlineCustomer, int>
    {    }
}
