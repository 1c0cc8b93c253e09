/*
 * Maps the MessageTypes table with its own Key attribute on Id; AddTime is nullable, so rows with
 * no time in that column still load.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Settings.Message
{
    /// <summary>
    /// 消息类型（与会员站共用 MessageTypes 表）
    /// </summary>
    [Table("MessageTypes")]
    public class MessageTypes
    {
        [Key]
        public int Id { get; set; }

        public string MessageName { get; set; }

        public DateTime? AddTime { get; set; }
    }
}
