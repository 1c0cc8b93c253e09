using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Zc;

namespace MeltaRo.P2P.Data.Repositories.Zc
{
    /// <summary>
    /// 角色权限仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IZCRolePowerRepository))]
    public class ZCRolePowerRepository : EFRepositoryBase<Data.Model.Zc.ZCRolePower, int>, IZCRolePowerRepository
    {
    }
}
