/*
 * Exposes project funding-trend time records to the site layer through MEF under
 * IProjectTrendsTimeSiteService. It adds no logic: both methods return the OperationResult from
 * the inherited ProjectTrendsTimeCoreService methods unchanged.
 */
using System.ComponentModel.Composition;
using MeltaRo.P2P.Core.Services;
using MeltaRo.P2P.Data.Model.Zc;
using MeltaRo.P2P.Site.IServices;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Site.Services
{
    /// <summary>
    /// 资金动向时间管理
    /// </summary>
    [Export(typeof(IProjectTrendsTimeSiteService))]
    class ProjectTrendsTimeSiteService : ProjectTrendsTimeCoreService, IProjectTrendsTimeSiteService
    {
        /// <summary>
        /// 修改资金动向时间
        /// </summary>
        /// <param name="projectTrendsTime"></param>
        /// <returns></returns>
        public OperationResult UpdateProjectTrendsTime(ProjectTrendsTime projectTrendsTime)
        {
            // The base qualifier reaches the inherited update instead of this same-named method.
            var result = base.UpdateProjectTrendsTime(projectTrendsTime);
            return result;
        }

        /// <summary>
        /// 根据项目Id查询资金动向时间
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public OperationResult GetProjectTrendsTimeByProjectId(int projectId)
        {
            // Lookup is by project id, and the result is returned unaltered.
            var result = base.GetProjectTrendsTimeByProjectId(projectId);
            return result;
        }
    }
}
