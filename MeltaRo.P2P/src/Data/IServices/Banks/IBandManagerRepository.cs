using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Banks
{
    /// <summary>
    /// 银行仓储
    /// </summary>
    public partial interface IBandManagerRepository : IBaseRepository<Data.Model.Banks.BankManager, int>
    {    }
}
