using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Settings;

namespace MeltaRo.P2P.Data.Repositories.Settings
{
    /// <summary>
    /// 系统设置仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(ISysSettingRepository))]
    public class SysSettingRepository : EFRepositoryBase<Data.Model.Settings.SysSetting, int>, ISysSettingRepository
    {
    }
}
