using System;

namespace WellaRen.Common.Application.Bonus.Dto
{
    /// <summary>
    /// Output shape for Models.Bonus, copied to and from it by property name.
    /// BonusStartTime, BonusEndTime, ThisReturnRate differ from the model as the member site reads them.
    /// </summary>
    public class OutputBonus
    {
        public int Id { get; set; }
        public int? ProjectId { get; set; }
        public DateTime BonusStartTime { get; set; }
        public DateTime BonusEndTime { get; set; }
        public string Periods { get; set; }
        public string BonusYear { get; set; }
        public decimal ThisReturnRate { get; set; }
        public DateTime? AddTime { get; set; }
    }
}
