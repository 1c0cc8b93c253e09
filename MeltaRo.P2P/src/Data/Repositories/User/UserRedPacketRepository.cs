using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.User;

namespace MeltaRo.P2P.Data.Repositories.User
{
    /// <summary>
    /// 会员红包仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IUserRedPacketRepository))]
    public class UserRedPacketRepository : EFRepositoryBase<Data.Model.User.UserRedPacket, int>, IUserRedPacketRepository
    {
    }
}
