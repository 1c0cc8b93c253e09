using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Zc;

namespace MeltaRo.P2P.Data.Repositories.Zc
{
    /// <summary>
    /// 权限仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IZCPowerRepository))]
    public class ZCPowerRepository : EFRepositoryBase<Data.Model.Zc.ZCPower, int>, IZCPowerRepository
    {
    }
}
