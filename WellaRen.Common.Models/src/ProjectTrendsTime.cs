/*
 * Keeps one timestamp per project stage, from PreHeatTime through FenhongTime. Each is nullable,
 * so a stage with no time stays empty.
 */
using System;

namespace WellaRen.Common.Models
{
    public partial class ProjectTrendsTime
    {
        public int Id { get; set; }
        public Nullable<int> ProjectId { get; set; }
        public Nullable<System.DateTime> PreHeatTime { get; set; }
        public Nullable<System.DateTime> FinancedTime { get; set; }
        public Nullable<System.DateTime> SuccessTime { get; set; }
        public Nullable<System.DateTime> CheckAddressTime { get; set; }
        public Nullable<System.DateTime> ZhuangXiuTime { get; set; }
        public Nullable<System.DateTime> JingyingTime { get; set; }
        public Nullable<System.DateTime> FenhongTime { get; set; }
        public Nullable<System.DateTime> AddTime { get; set; }
        /// <summary>
        /// IsDeleted is nullable, and nothing here checks that the stage times come in order.
        /// </summary>
        public Nullable<bool> IsDeleted { get; set; }
    }
}
