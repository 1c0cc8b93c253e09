using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Message;

namespace MeltaRo.P2P.Data.Repositories.Message
{
    /// <summary>
    /// 消息方式仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IMessageModeRepository))]
    public class MessageModeRepository : EFRepositoryBase<Data.Model.Settings.Message.MessageMode, int>, IMessageModeRepository
    {
    }
}
