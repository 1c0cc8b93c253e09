using System;

namespace WellaRen.Common.Application.SupportReward.Dto
{
    /// <summary>
    /// Output shape for Models.SupportReward, copied to and from it by property name.
    /// DistributionCost, SupportMoney differ from the model as the member site reads them.
    /// </summary>
    public class OutputSupportReward
    {
        public int Id { get; set; }
        public int? ProjectId { get; set; }
        public decimal SupportMoney { get; set; }
        public string RewardTitle { get; set; }
        public string RewardContent { get; set; }
        public string RewardDate { get; set; }
        public int? PeopleTopLimit { get; set; }
        public int? PeopleRemain { get; set; }
        public int DistributionCost { get; set; }
        public DateTime? AddTime { get; set; }
        public string SupportImg { get; set; }
        public string Instruction { get; set; }
        public int? Subscription { get; set; }
    }
}
