using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Zc
{
    /// <summary>
    /// 管理员角色仓储
    /// </summary>
    public partial interface IUserAdminRoleRepository : IBaseRepository<Data.Model.Zc.UserAdminRole, int>
    {    }
}
