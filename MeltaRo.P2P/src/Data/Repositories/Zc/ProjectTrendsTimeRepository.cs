using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Zc;

namespace MeltaRo.P2P.Data.Repositories.Zc
{
    /// <summary>
    /// 项目进度时间仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IProjectTrendsTimeRepository))]
    public class ProjectTrendsTimeRepository : EFRepositoryBase<Data.Model.Zc.ProjectTrendsTime, int>, IProjectTrendsTimeRepository
    {
    }
}
