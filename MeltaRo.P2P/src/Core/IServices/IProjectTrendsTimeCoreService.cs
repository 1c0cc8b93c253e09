/*
 * Reads and updates the ProjectTrendsTime record, where the read is looked up by project id and
 * both calls wrap their result in an OperationResult.
 */
using System;
using System.Linq;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Data.Model.Zc;

namespace MeltaRo.P2P.Core.IServices
{
    public interface IProjectTrendsTimeCoreService
    {
        /// <summary>
        /// 修改项目动态时间
        /// </summary>
        /// <param name="projectTrendsTime"></param>
        /// <returns></returns>
        OperationResult UpdateProjectTrendsTime(ProjectTrendsTime projectTrendsTime);

        /// <summary>
        /// 根据项目编号查询项目动态时间
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        OperationResult GetProjectTrendsTimeByProjectId(int projectId);
    }
}
