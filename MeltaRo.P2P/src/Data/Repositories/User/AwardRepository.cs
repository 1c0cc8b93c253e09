using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.User;

namespace MeltaRo.P2P.Data.Repositories.User
{
    /// <summary>
    /// 奖品仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IAwardRepository))]
    public class AwardRepository : EFRepositoryBase<Data.Model.User.Award, int>, IAwardRepository
    {
    }
}
