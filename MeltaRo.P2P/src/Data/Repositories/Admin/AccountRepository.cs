using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Admin;

namespace MeltaRo.P2P.Data.Repositories.Admin
{
    /// <summary>
    /// 管理员仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IAccountRepository))]
    public class AccountRepository : EFRepositoryBase<Data.Model.Admins.Admin, int>, IAccountRepository
    {
    }
}
