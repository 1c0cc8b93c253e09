/*
 * Maps FootPage rows to objects keyed by Id, each holding a footer name, URL, sort number, column
 * sort number and add time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Zc
{
    /// <summary>
    /// 页脚（与会员站共用 FootPage 表）
    /// </summary>
    [Table("FootPage")]
    public class FootPage
    {
        [Key]
        public int Id { get; set; }

        public string FootName { get; set; }

        public string FootUrl { get; set; }

        /// <summary>
        /// FootSort and ColSort are nullable, so ordering by them has to decide where null rows go.
        /// </summary>
        public int? FootSort { get; set; }

        public DateTime? AddTime { get; set; }

        public int? ColSort { get; set; }
    }
}
