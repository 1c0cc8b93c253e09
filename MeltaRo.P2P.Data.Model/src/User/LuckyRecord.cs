/*
 * Maps LuckyRecord rows to objects keyed by Id, each holding optional user and award ids and
 * names, a winning time, and an address and phone.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.User
{
    /// <summary>
    /// 中奖记录（与会员站共用 LuckyRecord 表）
    /// </summary>
    [Table("LuckyRecord")]
    public class LuckyRecord
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// UserId and AwardId are nullable ints with no navigation properties, so they refer to
        /// other rows by value only.
        /// </summary>
        public int? UserId { get; set; }

        public int? AwardId { get; set; }

        /// <summary>
        /// UserName and AwardName are stored in their own columns beside the ids; nothing here
        /// keeps them in step with other tables.
        /// </summary>
        public string UserName { get; set; }

        public string AwardName { get; set; }

        public DateTime? WinningTime { get; set; }

        public string UserAddress { get; set; }

        public string UserPhone { get; set; }

        public DateTime? AddTime { get; set; }
    }
}
