/*
 * Declares activity reads: two list queries keyed by end time and by start time, each offered
 * paged with an out count and unpaged, plus lookup by id and an end check.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// 活动信息数据层(ActivityRepository)
    /// </summary>
    public interface IActivityRespository : IDependency
    {
        List<Activity> GetActivityByEndTime(int pageIndex, int pageSize, out int count);
        List<Activity> GetActivityByEndTime();
        List<Activity> GetActivityByStartTime(int pageIndex, int pageSize, out int count);
        List<Activity> GetActivityByStartTime();
        Activity GetActivityById(int id);
        bool IsEnd(int activityId);
    }
}
