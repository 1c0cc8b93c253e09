using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.User
{
    /// <summary>
    /// 提现记录仓储
    /// </summary>
    public partial interface IUserWithdrawRepository : IBaseRepository<Data.Model.User.UserWithdraw, int>
    {    }
}
