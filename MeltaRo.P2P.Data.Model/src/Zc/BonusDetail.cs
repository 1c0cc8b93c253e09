/*
 * Maps BonusDetail rows to objects keyed by Id, each holding per-user investment, share ratio and
 * dividend amount figures.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Zc
{
    /// <summary>
    /// 分红明细（与会员站共用 BonusDetail 表）
    /// </summary>
    [Table("BonusDetail")]
    public class BonusDetail
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// BonusNum and UserId are nullable ints with no navigation properties, so they refer to
        /// other rows by value only.
        /// </summary>
        public int? BonusNum { get; set; }

        public int? UserId { get; set; }

        public string UserName { get; set; }

        public decimal? Investment { get; set; }

        public decimal? ShareRatio { get; set; }

        /// <summary>
        /// DividendAmount is stored, not computed; nothing here ties it to Investment or
        /// ShareRatio.
        /// </summary>
        public decimal? DividendAmount { get; set; }

        public DateTime? AddTime { get; set; }
    }
}
