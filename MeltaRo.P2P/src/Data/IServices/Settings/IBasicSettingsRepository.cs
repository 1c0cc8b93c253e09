using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Settings
{
    /// <summary>
    /// 网站基本设置仓储
    /// </summary>
    public partial interface IBasicSettingsRepository : IBaseRepository<Data.Model.Settings.BasicSettings, int>
    {    }
}
