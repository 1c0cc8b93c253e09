/*
 * Holds one reward tier's fields as callers send them. Every member except Id is nullable, so a
 * caller can leave any of them unset.
 */
using System;

namespace WellaRen.Common.Application.SupportReward.Dto
{
    /// <summary>
    /// Input shape for Models.SupportReward, copied to and from it by property name.
    /// </summary>
    public class InputSupportReward
    {
        public int Id { get; set; }
        public int? ProjectId { get; set; }
        public decimal? SupportMoney { get; set; }
        public string RewardTitle { get; set; }
        public string RewardContent { get; set; }
        /// <summary>
        /// RewardDate is free text rather than a DateTime, so this shape does no date parsing or
        /// checking.
        /// </summary>
        public string RewardDate { get; set; }
        public int? PeopleTopLimit { get; set; }
        public int? PeopleRemain { get; set; }
        public int? DistributionCost { get; set; }
        public DateTime? AddTime { get; set; }
        public string SupportImg { get; set; }
        public string Instruction { get; set; }
        public int? Subscription { get; set; }
    }
}
