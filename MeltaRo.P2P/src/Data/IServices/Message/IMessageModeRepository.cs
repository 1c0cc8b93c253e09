using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Message
{
    /// <summary>
    /// 消息方式仓储
    /// </summary>
    public partial interface IMessageModeRepository : IBaseRepository<Data.Model.Settings.Message.MessageMode, int>
    {    }
}
