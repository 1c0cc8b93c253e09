using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Zc;

namespace MeltaRo.P2P.Data.Repositories.Zc
{
    /// <summary>
    /// 开店计划仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IOpenShopPlanRepository))]
    public class OpenShopPlanRepository : EFRepositoryBase<Data.Model.Zc.OpenShopPlan, int>, IOpenShopPlanRepository
    {
    }
}
