using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Zc
{
    /// <summary>
    /// 权限仓储
    /// </summary>
    public partial interface IZCPowerRepository : IBaseRepository<Data.Model.Zc.ZCPower, int>
    {    }
}
