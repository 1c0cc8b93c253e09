using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Message
{
    /// <summary>
    /// 消息类型仓储
    /// </summary>
    public partial interface IMessageTypesRepository : IBaseRepository<Data.Model.Settings.Message.MessageTypes, int>
    {    }
}
