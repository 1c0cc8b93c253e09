using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Settings;

namespace MeltaRo.P2P.Data.Repositories.Settings
{
    /// <summary>
    /// 网站信息仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(ISetWebInfoRepository))]
    public class SetWebInfoRepository : EFRepositoryBase<Data.Model.Settings.SetWebInfo, int>, ISetWebInfoRepository
    {
    }
}
