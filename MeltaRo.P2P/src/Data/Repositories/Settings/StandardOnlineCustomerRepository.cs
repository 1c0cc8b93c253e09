using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Settings;

namespace MeltaRo.P2P.Data.Repositories.Settings
{
    /// <summary>
    /// 在线客服仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IStandardOnlineCustomerRepository))]
    public class StandardOnlineCustomerRepository : EFRepositoryBase<Data.Model.Settings.StandardOnlineCustomer, int>, IStandardOnlineCustomerRepository
    {
    }
}
