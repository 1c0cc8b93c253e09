using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.User
{
    /// <summary>
    /// 会员银行卡仓储
    /// </summary>
    public partial interface IUserBankRepository : IBaseRepository<Data.Model.User.UserBank, int>
    {    }
}
