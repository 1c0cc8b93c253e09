using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Message;

namespace MeltaRo.P2P.Data.Repositories.Message
{
    /// <summary>
    /// 消息模板仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IMessageCoreRepository))]
    public class MessageCoreRepository : EFRepositoryBase<Data.Model.Settings.Message.MessageCore, int>, IMessageCoreRepository
    {
    }
}
