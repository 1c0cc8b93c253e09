/*
 * Maps BookProject rows to objects keyed by Id, each holding a user and project id, a count and
 * amount, a project status, a flag and a source string.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Zc
{
    /// <summary>
    /// 预约项目（与会员站共用 BookProject 表）
    /// </summary>
    [Table("BookProject")]
    public class BookProject
    {
        [Key]
        public int Id { get; set; }

        public int? UserId { get; set; }

        public int? ProjectId { get; set; }

        /// <summary>
        /// BookNum and BookMoney are both nullable and separate; neither is derived from the other.
        /// </summary>
        public int? BookNum { get; set; }

        public decimal? BookMoney { get; set; }

        public DateTime? AddTime { get; set; }

        /// <summary>
        /// ProjectStatus is a nullable int with no enum view, and IsBook is a nullable bool, so
        /// null has to be handled as its own case.
        /// </summary>
        public int? ProjectStatus { get; set; }

        public bool? IsBook { get; set; }

        public string Source { get; set; }
    }
}
