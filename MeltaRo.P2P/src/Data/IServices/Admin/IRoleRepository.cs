using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Admin
{
    /// <summary>
    /// 角色仓储
    /// </summary>
    public partial interface IRoleRepository : IBaseRepository<Data.Model.Admins.Role, int>
    {    }
}
