using System;

namespace WellaRen.Common.Application.BonusDetail.Dto
{
    /// <summary>
    /// Output shape for Models.BonusDetail, copied to and from it by property name.
    /// </summary>
    public class OutputBonusDetail
    {
        public int Id { get; set; }
        public int? BonusNum { get; set; }
        public int? UserId { get; set; }
        public string UserName { get; set; }
        public decimal? Investment { get; set; }
        public decimal? ShareRatio { get; set; }
        public decimal? DividendAmount { get; set; }
        public DateTime? AddTime { get; set; }
    }
}
