/*
 * Handles project ratings over IProjectStarRespository. AddProjectStar maps InputProjectStar to
 * Models.ProjectStar, and the two GetProjectStar overloads map repository rows to
 * OutputProjectStar, with and without a status argument. IsProjectStar and GetProjectStarRate need
 * no mapping and return the repository's bool or decimal as is.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.ProjectStar.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.ProjectStar
{
    /// <summary>
    /// 项目评分：评分在 DTO 与 Models.ProjectStar 之间映射，平均分由仓储计算。
    /// </summary>
    public class ProjectStarService : IProjectStarService
    {
        private IProjectStarRespository _projectStar;

        public ProjectStarService(IProjectStarRespository projectStar)
        {
            this._projectStar = projectStar;
        }

        public bool AddProjectStar(InputProjectStar projectStar)
        {
            Mapper.CreateMap<InputProjectStar, Models.ProjectStar>();
            return _projectStar.AddProjectStar(Mapper.Map<InputProjectStar, Models.ProjectStar>(projectStar));
        }

        public List<OutputProjectStar> GetProjectStar(int pid, int status)
        {
            Mapper.CreateMap<Models.ProjectStar, OutputProjectStar>();
            // status is passed to the repository along with pid, while the single-argument
            // overload below leaves status out.
            return _projectStar.GetProjectStar(pid, status).Select(Mapper.Map<Models.ProjectStar, OutputProjectStar>).ToList();
        }

        public List<OutputProjectStar> GetProjectStar(int pid)
        {
            Mapper.CreateMap<Models.ProjectStar, OutputProjectStar>();
            return _projectStar.GetProjectStar(pid).Select(Mapper.Map<Models.ProjectStar, OutputProjectStar>).ToList();
        }

        public bool IsProjectStar(int uid, int pid, int status)
        {
            return _projectStar.IsProjectStar(uid, pid, status);
        }

        public decimal GetProjectStarRate(int pid, int status)
        {
            // No rounding is applied at this layer.
            return _projectStar.GetProjectStarRate(pid, status);
        }
    }
}
