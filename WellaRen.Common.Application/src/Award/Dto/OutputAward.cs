using System;

namespace WellaRen.Common.Application.Award.Dto
{
    /// <summary>
    /// Output shape for Models.Award, copied to and from it by property name.
    /// </summary>
    public class OutputAward
    {
        public int Id { get; set; }
        public int? AwardTypeId { get; set; }
        public string AwardName { get; set; }
        public decimal? Probability { get; set; }
        public DateTime? AddDate { get; set; }
        public bool? IsDeleted { get; set; }
        /// <summary>
        /// 奖品表中的奖品Id（抽奖时 Id 改存转盘格序号）
        /// </summary>
        public int AId { get; set; }
        /// <summary>
        /// 转盘格的角度（格序号 × 45）
        /// </summary>
        public int Angle { get; set; }
    }
}
