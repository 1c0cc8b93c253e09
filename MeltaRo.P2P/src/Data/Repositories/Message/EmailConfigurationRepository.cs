using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Message;

namespace MeltaRo.P2P.Data.Repositories.Message
{
    /// <summary>
    /// 邮件配置仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IEmailConfigurationRepository))]
    public class EmailConfigurationRepository : EFRepositoryBase<Data.Model.Settings.Message.EmailConfiguration, int>, IEmailConfigurationRepository
    {
    }
}
