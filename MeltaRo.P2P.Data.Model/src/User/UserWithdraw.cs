/*
 * Maps UserWithdraw rows to objects keyed through EntityBase<int>. Each row holds a user,
 * requested and success amounts and fees, handling details, a check status and bank identifiers.
 * The class only carries the values and derives none of them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.User
{
    /// <summary>
    /// 提现记录（与会员站共用 UserWithdraw 表）
    /// </summary>
    [Table("UserWithdraw")]
    public class UserWithdraw : EntityBase<int>
    {
        public int UserId { get; set; }

        public string UserName { get; set; }

        /// <summary>
        /// Money, Fee, SuccessFee and SuccessMoney are separate non-nullable decimals; no relation
        /// between them is computed or checked here.
        /// </summary>
        public decimal Money { get; set; }

        public decimal Fee { get; set; }

        public decimal SuccessFee { get; set; }

        public decimal SuccessMoney { get; set; }

        /// <summary>
        /// DealTime is non-nullable, so every row must carry a value.
        /// </summary>
        public DateTime DealTime { get; set; }

        public string DealInfo { get; set; }

        public bool IsEnbale { get; set; }

        public int DealAdmin { get; set; }

        public string AdminName { get; set; }

        public string AddIp { get; set; }

        /// <summary>
        /// CheckStatus is a bare int with no enum view declared here.
        /// </summary>
        public int CheckStatus { get; set; }

        /// <summary>
        /// BankCardNum, WaterNum and BankCode are strings with no format checks.
        /// </summary>
        public string BankCardNum { get; set; }

        public string WaterNum { get; set; }

        public string BankCode { get; set; }
    }
}
