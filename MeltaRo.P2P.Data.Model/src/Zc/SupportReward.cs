using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Zc
{
    /// <summary>
    /// 支持回报（与会员站共用 SupportReward 表）
    /// </summary>
    [Table("SupportReward")]
    public class SupportReward
    {
        [Key]
        public int Id { get; set; }

        public int? ProjectId { get; set; }

        public decimal? SupportMoney { get; set; }

        public string RewardTitle { get; set; }

        public string RewardContent { get; set; }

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
