/*
 * Maps the MessageCore table with its own Key attribute on Id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Settings.Message
{
    /// <summary>
    /// 消息模板（与会员站共用 MessageCore 表）
    /// </summary>
    [Table("MessageCore")]
    public class MessageCore
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// TypeId and ModeId have no navigation property or foreign-key attribute. Entity Framework
        /// therefore treats them as plain nullable columns, and any link to another table is made
        /// by the caller's query.
        /// </summary>
        public int? TypeId { get; set; }

        public int? ModeId { get; set; }

        public string Contents { get; set; }

        public bool? IsEnable { get; set; }

        public DateTime? AddTime { get; set; }

        public string Theme { get; set; }
    }
}
