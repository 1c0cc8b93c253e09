using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.User;

namespace MeltaRo.P2P.Data.Repositories.User
{
    /// <summary>
    /// 会员银行卡仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IUserBankRepository))]
    public class UserBankRepository : EFRepositoryBase<Data.Model.User.UserBank, int>, IUserBankRepository
    {
    }
}
