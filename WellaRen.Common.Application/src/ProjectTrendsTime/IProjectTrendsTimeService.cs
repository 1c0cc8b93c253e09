/*
 * Declares a single lookup that maps an int id to one OutputProjectTrendsTime record. It has no
 * list or paging variant.
 */
using WellaRen.Common.Application.ProjectTrendsTime.Dto;

namespace WellaRen.Common.Application.ProjectTrendsTime
{
    public interface IProjectTrendsTimeService : WellaRen.Common.Test.IDependency
    {
        /// <summary>
        /// 根据ID得到项目动态信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OutputProjectTrendsTime GetProjectTrendsById(int id);
    }
}
