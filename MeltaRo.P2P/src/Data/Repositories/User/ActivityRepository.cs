using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.User;

namespace MeltaRo.P2P.Data.Repositories.User
{
    /// <summary>
    /// 活动仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IActivityRepository))]
    public class ActivityRepository : EFRepositoryBase<Data.Model.User.Activity, int>, IActivityRepository
    {
    }
}
