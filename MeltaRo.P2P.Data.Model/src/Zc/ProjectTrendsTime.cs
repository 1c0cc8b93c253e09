using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Zc
{
    /// <summary>
    /// 项目进度时间（与会员站共用 ProjectTrendsTime 表）
    /// </summary>
    [Table("ProjectTrendsTime")]
    public class ProjectTrendsTime
    {
        [Key]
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
