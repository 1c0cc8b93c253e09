/*
 * Maps ActivityRegistration rows to objects keyed by Id, each holding an activity id and two pairs
 * of name and phone strings.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.User
{
    /// <summary>
    /// 活动报名（与会员站共用 ActivityRegistration 表）
    /// </summary>
    [Table("ActivityRegistration")]
    public class ActivityRegistration
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// ActivityId is a plain nullable int with no navigation property or foreign key attribute,
        /// so the link to an Activity row is by value only.
        /// </summary>
        public int? ActivityId { get; set; }

        /// <summary>
        /// The user name and phone and the registration name and phone are separate columns;
        /// nothing here requires them to match.
        /// </summary>
        public string UserPhone { get; set; }

        public string UserName { get; set; }

        public string ActivityRegName { get; set; }

        public string ActivityRegPhone { get; set; }

        public DateTime? AddTime { get; set; }
    }
}
