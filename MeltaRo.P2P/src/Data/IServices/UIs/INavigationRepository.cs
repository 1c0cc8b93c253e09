using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.UIs
{
    /// <summary>
    /// 导航仓储
    /// </summary>
    public partial interface INavigationRepository : IBaseRepository<Data.Model.UIs.Navigation, int>
    {    }
}
