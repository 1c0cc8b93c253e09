using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.User;

namespace MeltaRo.P2P.Data.Repositories.User
{
    /// <summary>
    /// 活动报名仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IActivityRegistrationRepository))]
    public class ActivityRegistrationRepository : EFRepositoryBase<Data.Model.User.ActivityRegistration, int>, IActivityRegistrationRepository
    {
    }
}
