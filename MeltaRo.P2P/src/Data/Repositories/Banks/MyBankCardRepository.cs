using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Banks;

namespace MeltaRo.P2P.Data.Repositories.Banks
{
    /// <summary>
    /// 我的银行卡仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IMyBankCardRepository))]
    public class MyBankCardRepository : EFRepositoryBase<Data.Model.Banks.MyBankCard, System.Guid>, IMyBankCardRepository
    {
    }
}
