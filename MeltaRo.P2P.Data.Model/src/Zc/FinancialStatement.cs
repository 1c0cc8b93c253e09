/*
 * Maps FinancialStatement rows to objects keyed by Id, each holding a project id, a period id, a
 * URL string and an add time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Zc
{
    /// <summary>
    /// 财务报表（与会员站共用 FinancialStatement 表）
    /// </summary>
    [Table("FinancialStatement")]
    public class FinancialStatement
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// ProjectId and PeriodsId are nullable ints with no navigation properties, so they match
        /// other rows by value only.
        /// </summary>
        public int? ProjectId { get; set; }

        public int? PeriodsId { get; set; }

        public string Url { get; set; }

        public DateTime? AddTime { get; set; }
    }
}
