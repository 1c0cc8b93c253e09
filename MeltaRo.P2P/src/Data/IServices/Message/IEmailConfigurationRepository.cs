using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Message
{
    /// <summary>
    /// 邮件配置仓储
    /// </summary>
    public partial interface IEmailConfigurationRepository : IBaseRepository<Data.Model.Settings.Message.EmailConfiguration, int>
    {    }
}
