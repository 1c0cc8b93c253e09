/*
 * Maps ProductEvolves rows to objects keyed by Id, each holding a project id, sponsor and content
 * strings and an add time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Zc
{
    /// <summary>
    /// 产品进展（与会员站共用 ProductEvolves 表）
    /// </summary>
    [Table("ProductEvolves")]
    public class ProductEvolves
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// ProjectId is nullable with no navigation property, so an entry can exist with no
        /// project.
        /// </summary>
        public int? ProjectId { get; set; }

        public string EvolvesSponsor { get; set; }

        public string EvolvesContent { get; set; }

        public DateTime? AddTime { get; set; }
    }
}
