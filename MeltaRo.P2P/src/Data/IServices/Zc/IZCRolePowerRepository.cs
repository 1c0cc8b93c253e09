using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Zc
{
    /// <summary>
    /// 角色权限仓储
    /// </summary>
    public partial interface IZCRolePowerRepository : IBaseRepository<Data.Model.Zc.ZCRolePower, int>
    {    }
}
