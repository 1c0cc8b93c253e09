using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Zc;

namespace MeltaRo.P2P.Data.Repositories.Zc
{
    /// <summary>
    /// 支持回报仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(ISupportRewardRepository))]
    public class SupportRewardRepository : EFRepositoryBase<Data.Model.Zc.SupportReward, int>, ISupportRewardRepository
    {
    }
}
