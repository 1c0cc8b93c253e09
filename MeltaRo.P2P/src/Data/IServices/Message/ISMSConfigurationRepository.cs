using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Message
{
    /// <summary>
    /// 短信配置仓储
    /// </summary>
    public partial interface ISMSConfigurationRepository : IBaseRepository<Data.Model.Settings.Message.SMSConfiguration, int>
    {    }
}
