/*
 * Maps StandardPrompt rows to objects keyed by Id, pairing a prompt type string with its content
 * plus an optional enable flag and add time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Settings
{
    /// <summary>
    /// 提示语（与会员站共用 StandardPrompt 表）
    /// </summary>
    [Table("StandardPrompt")]
    public class StandardPrompt
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// PromptType is free text; nothing here limits it to a fixed set of values or keeps it
        /// unique across rows.
        /// </summary>
        public string PromptType { get; set; }

        public string PromptContent { get; set; }

        public bool? IsEnable { get; set; }

        public DateTime? AddTime { get; set; }
    }
}
