/*
 * Plain entity for an award row in which every field except Id is nullable, so a row may lack
 * type, name, probability, date or delete flag.
 */
using System;

namespace WellaRen.Common.Models
{
    public class Award
    {
        /// <summary>
        /// 获取或设置Id
        /// </summary>
        public int Id
        {
            get;
            set;
        }
        /// <summary>
        /// 获取或设置AwardTypeId
        /// </summary>
        public int? AwardTypeId
        {
            get;
            set;
        }
        /// <summary>
        /// 获取或设置AwardName
        /// </summary>
        public string AwardName
        {
            get;
            set;
        }
        /// <summary>
        /// 获取或设置Probability
        /// </summary>
        public decimal? Probability
        {
            // No bound is put on Probability here, and null is stored as is.
            get;
            set;
        }
        /// <summary>
        /// 获取或设置AddDate
        /// </summary>
        public DateTime? AddDate
        {
            get;
            set;
        }
        /// <summary>
        /// 获取或设置IsDeleted
        /// </summary>
        public bool? IsDeleted
        {
            // Unlike Auth's plain bool, this flag can also be null.
            get;
            set;
        }
    }
}
