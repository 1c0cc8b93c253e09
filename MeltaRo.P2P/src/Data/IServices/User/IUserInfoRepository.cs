using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.User
{
    /// <summary>
    /// 会员资料仓储
    /// </summary>
    public partial interface IUserInfoRepository : IBaseRepository<Data.Model.User.UserInfo, System.Guid>
    {    }
}
