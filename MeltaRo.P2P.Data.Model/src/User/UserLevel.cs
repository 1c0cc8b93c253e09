/*
 * Maps UserLevel rows to objects keyed through EntityBase<int>, each holding a level name and
 * icon, a credit value, a quota, a service fee, their switches and a sort order.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.User
{
    /// <summary>
    /// 会员等级（与会员站共用 UserLevel 表）
    /// </summary>
    [Table("UserLevel")]
    public class UserLevel : EntityBase<int>
    {
        public string Name { get; set; }

        public string Icon { get; set; }

        /// <summary>
        /// Credit, Sort and the three bool switches are non-nullable, so their columns must hold a
        /// value in every row.
        /// </summary>
        public int Credit { get; set; }

        public string Authentications { get; set; }

        /// <summary>
        /// IsAuthentications and IsQuota sit beside Authentications and Quota; this class does not
        /// read either flag to change the value beside it.
        /// </summary>
        public bool IsAuthentications { get; set; }

        public float Quota { get; set; }

        public bool IsQuota { get; set; }

        public float ServiceFee { get; set; }

        public bool IsEnbale { get; set; }

        public int Sort { get; set; }
    }
}
