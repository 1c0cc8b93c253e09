using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.User;

namespace MeltaRo.P2P.Data.Repositories.User
{
    /// <summary>
    /// 提现记录仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IUserWithdrawRepository))]
    public class UserWithdrawRepository : EFRepositoryBase<Data.Model.User.UserWithdraw, int>, IUserWithdrawRepository
    {
    }
}
