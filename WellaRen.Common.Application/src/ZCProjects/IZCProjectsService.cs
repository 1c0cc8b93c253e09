/*
 * Declares the project catalogue: listings filtered by status, search by conditions, publishing,
 * updates, deletion, per-user lists and several counts. Paged methods take pageIndex and pageSize
 * and return count through an out parameter. The listing, search and success-count methods filter
 * by EnumProjectStatus. The four GetMy methods take a plain int status instead.
 * GetDividendProjectCount filters by EnumProjectType.
 */
using WellaRen.Common.Application.ZCProjects.Dto;
using System.Collections.Generic;

namespace WellaRen.Common.Application.ZCProjects
{
    public interface IZCProjectsService : WellaRen.Common.Test.IDependency
    {
        List<OutputZCProjects> GetHotProjects();
        /// <summary>
        /// 获取准备阶段的项目
        /// </summary>
        /// <returns></returns>
        List<OutputZCProjects> GetProductProjects(WellaRen.Common.Test.FrameEnum.EnumProjectStatus status);
        /// <summary>
        /// 获取成功项目
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        List<OutputZCProjectsAndOpenShopPlan> GetSuccessProjects(WellaRen.Common.Test.FrameEnum.EnumProjectStatus type);

        /// <summary>
        /// Unlike the other status filters, this takes a list of int status values instead of one
        /// enum. It returns the combined project and open shop plan shape that GetSuccessProjects
        /// also returns.
        /// </summary>
        List<OutputZCProjectsAndOpenShopPlan> GetProjectsStatusList(List<int> list);
        /// <summary>
        /// 获取预热项目
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        List<OutputZCProjects> GetPreHeatProjects(WellaRen.Common.Test.FrameEnum.EnumProjectStatus type);
        /// <summary>
        /// 获取符合排序规则的项目
        /// </summary>
        /// <param name="name"></param>
        /// <param name="sort"></param>
        /// <param name="industryName"></param>
        /// <param name="initiateName"></param>
        /// <param name="type"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        List<OutputZCProjects> GetProjectsByConditions(string name, int sort, string industryName, string initiateName, WellaRen.Common.Test.FrameEnum.EnumProjectStatus type, int pageIndex, int pageSize, out int count);
        /// <summary>
        /// This is the same search as the previous overload, with an extra int category filter
        /// placed before the paging arguments.
        /// </summary>
        List<OutputZCProjects> GetProjectsByConditions(string name, int sort, string industryName, string initiateName, WellaRen.Common.Test.FrameEnum.EnumProjectStatus type, int category, int pageIndex, int pageSize, out int count);
        /// <summary>
        /// 发布项目
        /// </summary>
        /// <param name="zcProject"></param>
        /// <returns></returns>
        int PublishProject(InputZCProjects zcProject);

        int GetSuccessProjectCount(WellaRen.Common.Test.FrameEnum.EnumProjectStatus status);

        int GetDividendProjectCount(WellaRen.Common.Test.FrameEnum.EnumProjectType type);

        /// <summary>
        /// The change list here is named updateList rather than modify, but it is still a string
        /// list passed beside the input object.
        /// </summary>
        bool UpdateProject(InputZCProjects zc, List<string> updateList);

        OutputZCProjects GetProjectById(int id);
        /// <summary>
        /// 获取我的项目
        /// </summary>
        /// <param name="uID"></param>
        /// <param name="status"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        List<OutputZCProjects> GetMyProject(int uID, int status, int pageIndex, int pageSize, out int count);

        /// <summary>
        /// The attention and check-status variants share the paged shape of GetMyProject: user id,
        /// int status, page index and size, and count out.
        /// </summary>
        List<OutputZCProjects> GetMyAttentionProject(int uId, int status, int pageIndex, int pageSize, out int count);

        List<OutputZCProjects> GetMyAttentionCheckStatusProject(int uId, int status, int pageIndex, int pageSize, out int count);

        int GetProjectCountByUserId(int id);
        
        List<OutputZCProjects> GetMyCheckStatusProject(int uID, int status, int pageIndex, int pageSize, out int count);

        bool Del(int id);
        /// <summary>
        /// This returns an int, while SetIndexCountSuccess on the next line returns a long.
        /// </summary>
        int SetIndexCount();
        long SetIndexCountSuccess();
        int GetAllProjectCount();
    }
}
