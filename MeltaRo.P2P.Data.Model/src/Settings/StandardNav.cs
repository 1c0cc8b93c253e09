/*
 * Maps the StandardNav table with its own Key attribute on Id. Every other property is nullable,
 * so filters such as IsEnable == true, and ordering by Sort, must allow for rows where these hold
 * no value.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Settings
{
    /// <summary>
    /// 终端导航（与会员站共用 StandardNav 表）
    /// </summary>
    [Table("StandardNav")]
    public class StandardNav
    {
        [Key]
        public int Id { get; set; }

        public string Name { get; set; }

        public string Url { get; set; }

        public string Img { get; set; }

        public bool? IsEnable { get; set; }

        public int? Sort { get; set; }

        public int? WXPosition { get; set; }

        public int? Type { get; set; }

        public DateTime? AddTime { get; set; }
    }
}
