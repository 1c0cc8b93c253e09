using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Zc;

namespace MeltaRo.P2P.Data.Repositories.Zc
{
    /// <summary>
    /// 管理员角色仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IUserAdminRoleRepository))]
    public class UserAdminRoleRepository : EFRepositoryBase<Data.Model.Zc.UserAdminRole, int>, IUserAdminRoleRepository
    {
    }
}
