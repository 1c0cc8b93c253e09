/*
 * Maps UserBank rows to objects keyed through EntityBase<int>, each tying a user id to a bank
 * name, number, bank id, address and default flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.User
{
    /// <summary>
    /// 会员银行卡（与会员站共用 UserBank 表）
    /// </summary>
    [Table("UserBank")]
    public class UserBank : EntityBase<int>
    {
        public string BankName { get; set; }

        /// <summary>
        /// UserId and BankId are non-nullable ints, so every row must carry both.
        /// </summary>
        public int UserId { get; set; }

        public string BankNum { get; set; }

        public int BankId { get; set; }

        public string BankAdress { get; set; }

        /// <summary>
        /// IsDefault is stored per row; nothing here stops several rows of one user from all being
        /// true.
        /// </summary>
        public bool IsDefault { get; set; }
    }
}
