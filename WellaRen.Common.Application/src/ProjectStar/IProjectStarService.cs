using WellaRen.Common.Application.ProjectStar.Dto;
using System.Collections.Generic;

namespace WellaRen.Common.Application.ProjectStar
{
    /// <summary>
    /// Service contract for project support records.
    /// </summary>
    public interface IProjectStarService : WellaRen.Common.Test.IDependency
    {
        /// <summary>
        /// 支持项目
        /// </summary>
        /// <param name="projectStar"></param>
        /// <returns></returns>
        bool AddProjectStar(InputProjectStar projectStar);

        /// <summary>
        /// 根据项目ID，和符合项目的状态，获取支持该项目的列表
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        List<OutputProjectStar> GetProjectStar(int pid, int status);

        /// <summary>
        /// 获取项目认可记录
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        List<OutputProjectStar> GetProjectStar(int pid);

        /// <summary>
        /// 根据用户id 项目id 项目状态 判断是否存在支持记录
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="pid"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        bool IsProjectStar(int uid, int pid, int status);

        /// <summary>
        /// Returns a decimal rate for a project's support records with the given status.
        /// </summary>
        decimal GetProjectStarRate(int pid, int status);
    }
}
