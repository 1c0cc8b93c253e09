using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Banks;

namespace MeltaRo.P2P.Data.Repositories.Banks
{
    /// <summary>
    /// 省市县仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IAddressRepository))]
    public class AddressRepository : EFRepositoryBase<Data.Model.Banks.Address, int>, IAddressRepository
    {
    }
}
