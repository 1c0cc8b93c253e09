using System;

namespace WellaRen.Common.Models
{
    /// <summary>
    /// cm_ActivityRegistration_表实体，系统生成
    /// </summary>
    public class ActivityRegistration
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
        /// 获取或设置ActivityId
        /// </summary>
        public int? ActivityId
        {
            // Nullable, and no Activity navigation property is declared, so a registration links
            // to an activity only through this value, which may be absent.
            get;
            set;
        }
        /// <summary>
        /// 获取或设置UserPhone
        /// </summary>
        public string UserPhone
        {
            get;
            set;
        }
        /// <summary>
        /// 获取或设置UserName
        /// </summary>
        public string UserName
        {
            get;
            set;
        }
        /// <summary>
        /// 获取或设置ActivityRegName
        /// </summary>
        public string ActivityRegName
        {
            // Held apart from UserName and UserPhone, so the registered name and phone may differ
            // from the user's own.
            get;
            set;
        }
        /// <summary>
        /// 获取或设置ActivityRegPhone
        /// </summary>
        public string ActivityRegPhone
        {
            get;
            set;
        }
        /// <summary>
        /// 获取或设置AddTime
        /// </summary>
        public DateTime? AddTime
        {
            get;
            set;
        }
    }
}
