using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Settings
{
    /// <summary>
    /// 系统设置仓储
    /// </summary>
    public partial interface ISysSettingRepository : IBaseRepository<Data.Model.Settings.SysSetting, int>
    {    }
}
