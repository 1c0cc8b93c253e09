/*
 * Maps ProductOrders rows to objects keyed by Id. Each row holds user, project, reward and booking
 * ids, a string order number, receiver and express details, invoice data, an amount and several
 * flags. Every column except Id is nullable, so each flag has three states. The class only stores
 * values and keeps no flag in step with another.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Zc
{
    /// <summary>
    /// 产品订单（与会员站共用 ProductOrders 表）
    /// </summary>
    [Table("ProductOrders")]
    public class ProductOrders
    {
        [Key]
        public int Id { get; set; }

        public int? UserId { get; set; }

        public int? ProjectId { get; set; }

        /// <summary>
        /// SupportRewardId and BookProductId are nullable ints with no navigation properties.
        /// </summary>
        public int? SupportRewardId { get; set; }

        /// <summary>
        /// OrderNo is a string here, so it can hold values that are not numbers, unlike the int
        /// OrderNo in Orders.
        /// </summary>
        public string OrderNo { get; set; }

        public DateTime? OrderTime { get; set; }

        public string ReceiveName { get; set; }

        public string ReceiveAddress { get; set; }

        public string ReceiveTel { get; set; }

        public string ReceiveCode { get; set; }

        public string ExpressMailNo { get; set; }

        public string ExpressMailName { get; set; }

        public string OrderMark { get; set; }

        /// <summary>
        /// IsInvoice and Invoice are separate columns; nothing here requires Invoice to be filled
        /// when IsInvoice is true.
        /// </summary>
        public bool? IsInvoice { get; set; }

        public string Invoice { get; set; }

        public DateTime? AddTime { get; set; }

        /// <summary>
        /// IsPay, IsSend and IsDelete are nullable bools, so queries have to decide how to treat
        /// null as well as true and false.
        /// </summary>
        public bool? IsPay { get; set; }

        /// <summary>
        /// SupportMoney is a nullable decimal, stored as given.
        /// </summary>
        public decimal? SupportMoney { get; set; }

        public bool? IsSend { get; set; }

        public bool? IsDelete { get; set; }

        public int? BookProductId { get; set; }
    }
}
