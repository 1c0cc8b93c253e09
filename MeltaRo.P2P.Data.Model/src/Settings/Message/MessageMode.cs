/*
 * Maps the MessageMode table with its own Key attribute on Id; only the Id, ModeName and AddTime
 * columns are read and written.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Settings.Message
{
    /// <summary>
    /// 消息方式（与会员站共用 MessageMode 表）
    /// </summary>
    [Table("MessageMode")]
    public class MessageMode
    {
        [Key]
        public int Id { get; set; }

        public string ModeName { get; set; }

        public DateTime? AddTime { get; set; }
    }
}
