using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Admin;

namespace MeltaRo.P2P.Data.Repositories.Admin
{
    /// <summary>
    /// 角色仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IRoleRepository))]
    public class RoleRepository : EFRepositoryBase<Data.Model.Admins.Role, int>, IRoleRepository
    {
    }
}
