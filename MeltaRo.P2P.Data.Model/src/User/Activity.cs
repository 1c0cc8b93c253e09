/*
 * Maps Activity rows to objects keyed by Id, holding name, content, image and background strings
 * and optional add, start and end times.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.User
{
    /// <summary>
    /// 活动（与会员站共用 Activity 表）
    /// </summary>
    [Table("Activity")]
    public class Activity
    {
        /// <summary>
        /// [Key] makes Id the primary key; the class has no base type to provide one.
        /// </summary>
        [Key]
        public int Id { get; set; }

        public string ActivityName { get; set; }

        public string ActivityContent { get; set; }

        public DateTime? AddTime { get; set; }

        public string ActivityImage { get; set; }

        public string ActivityBackground { get; set; }

        /// <summary>
        /// Start and end times are both optional, and nothing here checks that the start comes
        /// before the end.
        /// </summary>
        public DateTime? ActivityStartTime { get; set; }

        public DateTime? ActivityEndTime { get; set; }
    }
}
