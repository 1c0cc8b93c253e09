/*
 * Reads one trend-time record through IProjectTrendsTimeRespository and copies it into
 * OutputProjectTrendsTime, registering that map first.
 */
using AutoMapper;
using WellaRen.Common.Application.ProjectTrendsTime.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.ProjectTrendsTime
{
    /// <summary>
    /// 项目动态时间：按项目Id读取。
    /// </summary>
    public class ProjectTrendsTimeService : IProjectTrendsTimeService
    {
        private IProjectTrendsTimeRespository _projectTrendsTime;

        public ProjectTrendsTimeService(IProjectTrendsTimeRespository projectTrendsTime)
        {
            this._projectTrendsTime = projectTrendsTime;
        }

        public OutputProjectTrendsTime GetProjectTrendsById(int id)
        {
            Mapper.CreateMap<Models.ProjectTrendsTime, OutputProjectTrendsTime>();
            // The id goes to the repository unchanged, so the repository decides which key it
            // matches.
            return Mapper.Map<Models.ProjectTrendsTime, OutputProjectTrendsTime>(_projectTrendsTime.GetProjectTrendsById(id));
        }
    }
}
