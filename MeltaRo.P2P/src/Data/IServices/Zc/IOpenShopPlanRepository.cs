using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Zc
{
    /// <summary>
    /// 开店计划仓储
    /// </summary>
    public partial interface IOpenShopPlanRepository : IBaseRepository<Data.Model.Zc.OpenShopPlan, int>
    {    }
}
