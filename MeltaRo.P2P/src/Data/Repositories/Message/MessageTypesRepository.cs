using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Message;

namespace MeltaRo.P2P.Data.Repositories.Message
{
    /// <summary>
    /// 消息类型仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IMessageTypesRepository))]
    public class MessageTypesRepository : EFRepositoryBase<Data.Model.Settings.Message.MessageTypes, int>, IMessageTypesRepository
    {
    }
}
