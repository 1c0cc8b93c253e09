using WellaRen.Common.Application.Activity.Dto;
using WellaRen.Common.Test;
using System.Collections.Generic;

namespace WellaRen.Common.Application.Activity
{
    /// <summary>
    /// 活动接口
    /// </summary>
    public interface IActivityService : IDependency
    {
        /// <summary>
        /// 获取报名结束的活动
        /// </summary>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页显示的记录数</param>
        /// <param name="count">表中记录总数</param>
        /// <returns>活动列表</returns>
        List<OutputActivity> GetActivityByEndTime(int pageIndex, int pageSize, out int count);

        /// <summary>
        /// 获取报名结束的活动
        /// </summary>
        /// <returns>活动列表</returns>
        List<OutputActivity> GetActivityByEndTime();

        /// <summary>
        /// 获取报名进行中的活动
        /// </summary>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页显示的记录数</param>
        /// <param name="count">表中记录总数</param>
        /// <returns>活动列表</returns>
        List<OutputActivity> GetActivityByStartTime(int pageIndex, int pageSize, out int count);

        /// <summary>
        /// 获取报名进行中的活动
        /// </summary>
        /// <returns>活动列表</returns>
        List<OutputActivity> GetActivityByStartTime();

        /// <summary>
        /// 根据活动Id获取活动信息
        /// </summary>
        /// <param name="id">活动Id</param>
        /// <returns>活动信息</returns>
        OutputActivity GetActivityById(int id);

        /// <summary>
        /// 报名活动有没有截止时间
        /// </summary>
        /// <param name="activityId">活动Id</param>
        /// <returns>true：截止报名，false：未截至报名</returns>
        bool IsEnd(int activityId);
    }
}
