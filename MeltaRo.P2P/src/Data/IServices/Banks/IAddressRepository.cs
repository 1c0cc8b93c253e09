using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Banks
{
    /// <summary>
    /// 省市县仓储
    /// </summary>
    public partial interface IAddressRepository : IBaseRepository<Data.Model.Banks.Address, int>
    {    }
}
