using MeltaRo.P2P.Common;
using MeltaRo.P2P.Core.Services;
using MeltaRo.P2P.Data.Model.Zc;

namespace MeltaRo.P2P.Site.IServices
{
    public interface IProjectTrendsTimeSiteService
    {
        /// <summary>
        /// 修改资金动向时间
        /// </summary>
        /// <param name="projectTrendsTime"></param>
        /// <returns></returns>
        OperationResult UpdateProjectTrendsTime(ProjectTrendsTime projectTrendsTime);

        /// <summary>
        /// 根据项目Id查询资金动向时间
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        OperationResult GetProjectTrendsTimeByProjectId(int projectId);
    }
}
