using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Banks;

namespace MeltaRo.P2P.Data.Repositories.Banks
{
    /// <summary>
    /// 银行仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IBandManagerRepository))]
    public class BandManagerRepository : EFRepositoryBase<Data.Model.Banks.BankManager, int>, IBandManagerRepository
    {
    }
}
