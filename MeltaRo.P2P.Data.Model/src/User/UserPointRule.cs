/*
 * Maps UserPointRule rows to objects keyed through EntityBase<int>, each holding a point amount, a
 * name and an int PointEnum.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.User
{
    /// <summary>
    /// 积分规则（与会员站共用 UserPointRule 表）
    /// </summary>
    [Table("UserPointRule")]
    public class UserPointRule : EntityBase<int>
    {
        public int Point { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// PointEnum is a plain int, despite its name, and nothing here keeps it unique.
        /// </summary>
        public int PointEnum { get; set; }
    }
}
