/*
 * Maps Bonus rows to objects keyed by Id, each holding a project id, a start and end time, period
 * and year strings, a return rate and an add time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Zc
{
    /// <summary>
    /// 分红（与会员站共用 Bonus 表）
    /// </summary>
    [Table("Bonus")]
    public class Bonus
    {
        [Key]
        public int Id { get; set; }

        public int? ProjectId { get; set; }

        public DateTime? BonusStartTime { get; set; }

        public DateTime? BonusEndTime { get; set; }

        /// <summary>
        /// Periods and BonusYear are strings, so ordering them follows text order, not numeric
        /// order.
        /// </summary>
        public string Periods { get; set; }

        public string BonusYear { get; set; }

        /// <summary>
        /// ThisReturnRate is a nullable decimal; nothing here checks its range.
        /// </summary>
        public decimal? ThisReturnRate { get; set; }

        public DateTime? AddTime { get; set; }
    }
}
