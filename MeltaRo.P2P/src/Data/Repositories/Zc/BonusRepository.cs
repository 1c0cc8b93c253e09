using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Zc;

namespace MeltaRo.P2P.Data.Repositories.Zc
{
    /// <summary>
    /// 分红仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IBonusRepository))]
    public class BonusRepository : EFRepositoryBase<Data.Model.Zc.Bonus, int>, IBonusRepository
    {
    }
}
