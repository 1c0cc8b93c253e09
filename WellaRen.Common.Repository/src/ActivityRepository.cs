/*
 * Paged and unpaged queries over activities, split by comparing their start and end times with the
 * current clock, plus lookup by id and a check for whether one has ended. Each paged method runs
 * two queries with the same filter: one puts the total in count and the other fetches the page,
 * ordered newest first and sliced with a one-based page index. An activity whose end time equals
 * the current moment is neither ended nor running, because both checks use strict comparisons.
 */
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.Test;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WellaRen.Common.Repository
{
    /// <summary>
    /// 活动信息数据层
    /// </summary>
    public class ActivityRepository : WellaRen.Common.RepositoryBase.Repository<Activity>, IActivityRespository, IDependency
    {
        /// <summary>
        /// 查询所有已结束的活动
        /// </summary>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="count">集合数量</param>
        /// <returns>结果集合</returns>
        public List<Activity> GetActivityByEndTime(int pageIndex, int pageSize, out int count)
        {
            count = GetQuery().Where(n => n.ActivityEndTime < DateTime.Now).Count();
            // pageIndex is one-based: page 3 with a page size of 10 skips 20 rows and takes rows
            // 21 to 30.
            List<Activity> list= GetQuery().Where(m => m.ActivityEndTime < DateTime.Now).OrderByDescending(n => n.ActivityEndTime).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            return list;
        }

        public List<Activity> GetActivityByEndTime()
        {
            List<Activity> list = GetQuery().Where(m => m.ActivityEndTime < DateTime.Now).OrderByDescending(n => n.ActivityEndTime).ToList();
            return list;
        }

        public List<Activity> GetActivityByStartTime(int pageIndex, int pageSize, out int count)
        {
            // Running means started before now and ending after now, so an activity starting at
            // this instant is not yet included.
            count = GetQuery().Where(n => n.ActivityEndTime > DateTime.Now&&n.ActivityStartTime<DateTime.Now).Count();
            return GetQuery().Where(m => m.ActivityEndTime > DateTime.Now && m.ActivityStartTime < DateTime.Now).OrderByDescending(n => n.ActivityStartTime).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
        }

        public List<Activity> GetActivityByStartTime()
        {
            return GetQuery().Where(m => m.ActivityEndTime > DateTime.Now && m.ActivityStartTime < DateTime.Now).OrderByDescending(n => n.ActivityStartTime).ToList();
        }

        public Activity GetActivityById(int id)
        {
            return GetList(m => m.Id == id).ToList().FirstOrDefault();
        }

        public bool IsEnd(int activityId)
        {
            int result;
            // An unknown id gives a count of zero and so returns false, the same answer as for an
            // activity still running.
            result = GetQuery().Where(m => m.ActivityEndTime < DateTime.Now && m.Id == activityId).Count();
            if (result>0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
