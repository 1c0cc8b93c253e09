using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Message
{
    /// <summary>
    /// 消息模板仓储
    /// </summary>
    public partial interface IMessageCoreRepository : IBaseRepository<Data.Model.Settings.Message.MessageCore, int>
    {    }
}
