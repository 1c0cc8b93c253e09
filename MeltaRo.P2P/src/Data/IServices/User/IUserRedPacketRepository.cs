using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.User
{
    /// <summary>
    /// 会员红包仓储
    /// </summary>
    public partial interface IUserRedPacketRepository : IBaseRepository<Data.Model.User.UserRedPacket, int>
    {    }
}
