using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Zc
{
    /// <summary>
    /// 项目进度时间仓储
    /// </summary>
    public partial interface IProjectTrendsTimeRepository : IBaseRepository<Data.Model.Zc.ProjectTrendsTime, int>
    {    }
}
