using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.User
{
    /// <summary>
    /// 充值记录仓储
    /// </summary>
    public partial interface IUserPayRepository : IBaseRepository<Data.Model.User.UserPay, int>
    {    }
}
