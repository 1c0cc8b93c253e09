using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Zc;

namespace MeltaRo.P2P.Data.Repositories.Zc
{
    /// <summary>
    /// 项目评星仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IProjectStarRepository))]
    public class ProjectStarRepository : EFRepositoryBase<Data.Model.Zc.ProjectStar, int>, IProjectStarRepository
    {
    }
}
