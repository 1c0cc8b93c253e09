using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Settings;

namespace MeltaRo.P2P.Data.Repositories.Settings
{
    /// <summary>
    /// 网站基本设置仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IBasicSettingsRepository))]
    public class BasicSettingsRepository : EFRepositoryBase<Data.Model.Settings.BasicSettings, int>, IBasicSettingsRepository
    {
    }
}
