/*
 * Reads and saves per-project trend time records through a repository injected by MEF's Import
 * attribute. Saving is an upsert: the record's Id decides between update and insert. Lookup
 * returns the first record matching a project id. Both methods wrap their outcome in an
 * OperationResult, and any exception is logged at debug level and returned as an Error result
 * rather than rethrown.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Data.IServices.Zc;
using MeltaRo.P2P.Data.Model.Zc;

namespace MeltaRo.P2P.Core.Services
{
    /// <summary>
    /// 项目动态时间服务
    /// </summary>
    public class ProjectTrendsTimeCoreService : CoreServiceBase, IProjectTrendsTimeCoreService
    {
        /// <summary>
        /// 项目动态时间服务
        /// </summary>
        [Import]
        protected IProjectTrendsTimeRepository ProjectTrendsTimeRepository { get; set; }

        /// <summary>
        /// 查询项目动态时间
        /// </summary>
        public IQueryable<ProjectTrendsTime> ProjectTrendsTime
        {
            // Returns the repository's query unexecuted, so filters such as the one in
            // GetProjectTrendsTimeByProjectId compose onto it before running.
            get { return ProjectTrendsTimeRepository.Entities; }
        }

        /// <summary>
        /// 修改项目动态时间
        /// </summary>
        /// <param name="projectTrendsTime"></param>
        /// <returns></returns>
        public virtual OperationResult UpdateProjectTrendsTime(ProjectTrendsTime projectTrendsTime)
        {
            try
            {
                // Id 0 or negative means a new record, so it is inserted; Id 5 means an update. A
                // null argument throws here, is caught, and yields Error.
                if (projectTrendsTime.Id > 0)
                {
                    var result = ProjectTrendsTimeRepository.Update(projectTrendsTime, true);
                    // Success requires a positive affected count; zero falls through to the Error
                    // result.
                    if (result > 0)
                    {
                        return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                    }
                }
                else
                {
                    var result = ProjectTrendsTimeRepository.Insert(projectTrendsTime, true);
                    if (result > 0)
                    {
                        return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is swallowed, so callers see only the generic Error result.
                Logger.Debug("UpdateProjectTrendsTime" + e.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 根据项目编号查询项目动态时间
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public virtual OperationResult GetProjectTrendsTimeByProjectId(int projectId)
        {
            try
            {
                // If several records share the project id, which one comes first depends on query
                // order; no match gives null and then Error.
                var model = ProjectTrendsTime.FirstOrDefault(m => m.ProjectId == projectId);
                if (model != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), model);
                }
            }
            catch (Exception e)
            {
                Logger.Debug("GetProjectTrendsTimeByProjectId" + e.ToString());
            }

            // Reached both when nothing matched and after an exception, so callers cannot tell
            // these apart.
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }
    }
}
