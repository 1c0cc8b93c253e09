/*
 * Carries one project's trend-time record out of ProjectTrendsTimeService, which fills it by
 * copying same-named properties from Models.ProjectTrendsTime.
 */
using System;

namespace WellaRen.Common.Application.ProjectTrendsTime.Dto
{
    /// <summary>
    /// Output shape for Models.ProjectTrendsTime, copied to and from it by property name.
    /// </summary>
    public class OutputProjectTrendsTime
    {
        /// <summary>
        /// Id is the only non-nullable member, and every other member stays null unless the source
        /// has a value under the same name.
        /// </summary>
        public int Id { get; set; }
        public int? ProjectId { get; set; }
        public DateTime? PreHeatTime { get; set; }
        public DateTime? FinancedTime { get; set; }
        public DateTime? SuccessTime { get; set; }
        public DateTime? CheckAddressTime { get; set; }
        public DateTime? ZhuangXiuTime { get; set; }
        public DateTime? JingyingTime { get; set; }
        public DateTime? FenhongTime { get; set; }
        public DateTime? AddTime { get; set; }
        public bool? IsDeleted { get; set; }
    }
}
