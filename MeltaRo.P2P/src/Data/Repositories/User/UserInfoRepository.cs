using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.User;

namespace MeltaRo.P2P.Data.Repositories.User
{
    /// <summary>
    /// 会员资料仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IUserInfoRepository))]
    public class UserInfoRepository : EFRepositoryBase<Data.Model.User.UserInfo, System.Guid>, IUserInfoRepository
    {
    }
}
