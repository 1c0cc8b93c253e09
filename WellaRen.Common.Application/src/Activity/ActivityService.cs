/*
 * Converts each Models.Activity that the activity repository returns into an OutputActivity using
 * AutoMapper's static Mapper. Every mapping method registers that map itself before using it, so
 * any of them can be the first call. Paged overloads hand the repository's total count straight
 * back through the out parameter.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.Activity.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.Activity
{
    /// <summary>
    /// 活动：仓储返回的 Models.Activity 映射为 OutputActivity，分页与总数原样传出。
    /// </summary>
    public class ActivityService : IActivityService
    {
        private IActivityRespository _activity;

        public ActivityService(IActivityRespository activity)
        {
            this._activity = activity;
        }

        public List<OutputActivity> GetActivityByEndTime(int pageIndex, int pageSize, out int count)
        {
            // Registering here, rather than relying on startup configuration, keeps the Map call
            // below from running without a defined map.
            Mapper.CreateMap<Models.Activity, OutputActivity>();
            // The repository fills count before Select runs, and ToList performs the mapping
            // immediately instead of deferring it.
            return _activity.GetActivityByEndTime(pageIndex, pageSize, out count).Select(Mapper.Map<Models.Activity, OutputActivity>).ToList();
        }

        public List<OutputActivity> GetActivityByEndTime()
        {
            Mapper.CreateMap<Models.Activity, OutputActivity>();
            return _activity.GetActivityByEndTime().Select(Mapper.Map<Models.Activity, OutputActivity>).ToList();
        }

        public List<OutputActivity> GetActivityByStartTime(int pageIndex, int pageSize, out int count)
        {
            Mapper.CreateMap<Models.Activity, OutputActivity>();
            return _activity.GetActivityByStartTime(pageIndex, pageSize, out count).Select(Mapper.Map<Models.Activity, OutputActivity>).ToList();
        }

        public List<OutputActivity> GetActivityByStartTime()
        {
            Mapper.CreateMap<Models.Activity, OutputActivity>();
            return _activity.GetActivityByStartTime().Select(Mapper.Map<Models.Activity, OutputActivity>).ToList();
        }

        public OutputActivity GetActivityById(int id)
        {
            Mapper.CreateMap<Models.Activity, OutputActivity>();
            return Mapper.Map<Models.Activity, OutputActivity>(_activity.GetActivityById(id));
        }

        public bool IsEnd(int activityId)
        {
            // No mapping is needed because the repository already returns a plain bool.
            return _activity.IsEnd(activityId);
        }
    }
}
