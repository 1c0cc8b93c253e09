using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Settings
{
    /// <summary>
    /// 网站信息仓储
    /// </summary>
    public partial interface ISetWebInfoRepository : IBaseRepository<Data.Model.Settings.SetWebInfo, int>
    {    }
}
