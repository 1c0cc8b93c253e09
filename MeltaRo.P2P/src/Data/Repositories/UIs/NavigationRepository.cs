using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.UIs;

namespace MeltaRo.P2P.Data.Repositories.UIs
{
    /// <summary>
    /// 导航仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(INavigationRepository))]
    public class NavigationRepository : EFRepositoryBase<Data.Model.UIs.Navigation, int>, INavigationRepository
    {
    }
}
