/*
 * Maps the StandardAgrement table with its own Key attribute on Id; Name, FileUrl and AddTime are
 * all nullable, so partly filled rows still load.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Settings
{
    /// <summary>
    /// 协议（与会员站共用 StandardAgrement 表）
    /// </summary>
    [Table("StandardAgrement")]
    public class StandardAgrement
    {
        [Key]
        public int Id { get; set; }

        public string Name { get; set; }

        public string FileUrl { get; set; }

        public DateTime? AddTime { get; set; }
    }
}
