/*
 * Maps UserPoint rows to objects keyed through EntityBase<int>, each holding a user id, a point
 * total and a sign time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.User
{
    /// <summary>
    /// 会员积分（与会员站共用 UserPoint 表）
    /// </summary>
    [Table("UserPoint")]
    public class UserPoint : EntityBase<int>
    {
        /// <summary>
        /// UId is a plain int with no navigation property, and nothing here makes it unique per
        /// user.
        /// </summary>
        public int UId { get; set; }

        public int Point { get; set; }

        /// <summary>
        /// SignTime is non-nullable, so every row must carry a time.
        /// </summary>
        public DateTime SignTime { get; set; }
    }
}
