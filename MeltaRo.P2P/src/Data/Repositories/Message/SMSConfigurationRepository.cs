using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Message;

namespace MeltaRo.P2P.Data.Repositories.Message
{
    /// <summary>
    /// 短信配置仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(ISMSConfigurationRepository))]
    public class SMSConfigurationRepository : EFRepositoryBase<Data.Model.Settings.Message.SMSConfiguration, int>, ISMSConfigurationRepository
    {
    }
}
