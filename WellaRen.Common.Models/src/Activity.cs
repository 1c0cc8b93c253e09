using System;

namespace WellaRen.Common.Models
{
    /// <summary>
    /// cm_Activity_活动表实体，系统生成
    /// </summary>
    public class Activity
    {
        /// <summary>
        /// 获取或设置ID
        /// </summary>
        public int Id
        {
            get;
            set;
        }
        /// <summary>
        /// 获取或设置ActivityName
        /// </summary>
        public string ActivityName
        {
            get;
            set;
        }
        /// <summary>
        /// 获取或设置ActivityContent
        /// </summary>
        public string ActivityContent
        {
            get;
            set;
        }
        /// <summary>
        /// 获取或设置AddTime
        /// </summary>
        public DateTime? AddTime
        {
            // AddTime is nullable here, unlike the non-nullable AddDate used by several other
            // entities.
            get;
            set;
        }
        /// <summary>
        /// 获取或设置ActivityImage
        /// </summary>
        public string ActivityImage
        {
            get;
            set;
        }
        /// <summary>
        /// 获取或设置活动主题图
        /// </summary>
        public string ActivityBackground
        {
            get;
            set;
        }
        /// <summary>
        /// 获取或设置活动开始时间
        /// </summary>
        public DateTime? ActivityStartTime
        {
            // Start and end are both nullable, so an activity may lack either bound. Check
            // HasValue on both before comparing them or measuring a duration.
            get;
            set;
        }
        /// <summary>
        /// 获取或设置活动结束时间
        /// </summary>
        public DateTime? ActivityEndTime
        {
            get;
            set;
        }
    }
}
