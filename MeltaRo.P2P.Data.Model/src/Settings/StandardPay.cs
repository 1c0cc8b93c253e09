/*
 * Maps each StandardPay row to an object with Id as primary key and the remaining columns as plain
 * read-write properties; the class holds no logic, so anything done with these values happens in
 * the code that loads or saves it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Settings
{
    /// <summary>
    /// 支付设置（与会员站共用 StandardPay 表）
    /// </summary>
    [Table("StandardPay")]
    public class StandardPay
    {
        /// <summary>
        /// [Key] marks Id as the primary key, because this class has no base type that could supply
        /// one.
        /// </summary>
        [Key]
        public int Id { get; set; }

        public string PayName { get; set; }

        public string PayMerchantId { get; set; }

        public string PayKey { get; set; }

        public string Account { get; set; }

        public string ExtEnd { get; set; }

        public string ExtEnd2 { get; set; }

        /// <summary>
        /// IsEnable and AddTime are nullable, so a NULL in the column loads as null rather than as
        /// false or a default date.
        /// </summary>
        public bool? IsEnable { get; set; }

        public DateTime? AddTime { get; set; }
    }
}
