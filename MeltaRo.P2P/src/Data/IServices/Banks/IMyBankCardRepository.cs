using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Banks
{
    /// <summary>
    /// 我的银行卡仓储
    /// </summary>
    public partial interface IMyBankCardRepository : IBaseRepository<Data.Model.Banks.MyBankCard, System.Guid>
    {    }
}
