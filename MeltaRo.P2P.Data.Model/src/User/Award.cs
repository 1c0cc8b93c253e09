/*
 * Maps Award rows to objects keyed by Id, with an optional type id, name, probability, add date
 * and deleted flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.User
{
    /// <summary>
    /// 奖品（与会员站共用 Award 表）
    /// </summary>
    [Table("Award")]
    public class Award
    {
        [Key]
        public int Id { get; set; }

        public int? AwardTypeId { get; set; }

        public string AwardName { get; set; }

        /// <summary>
        /// Probability is a nullable decimal; no range is enforced here and nothing makes the
        /// values of several awards add up to any total.
        /// </summary>
        public decimal? Probability { get; set; }

        public DateTime? AddDate { get; set; }

        /// <summary>
        /// IsDeleted is an ordinary nullable column, so queries that should skip deleted rows have
        /// to filter on it themselves.
        /// </summary>
        public bool? IsDeleted { get; set; }
    }
}
