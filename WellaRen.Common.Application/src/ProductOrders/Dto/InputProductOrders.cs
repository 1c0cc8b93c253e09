/*
 * Carries a product order into the application layer, covering buyer, project, reward, receiver,
 * courier, invoice, payment and delivery fields. AutoMapper copies it to Models.ProductOrders by
 * matching property names.
 */
using System;

namespace WellaRen.Common.Application.ProductOrders.Dto
{
    /// <summary>
    /// Input shape for Models.ProductOrders, copied to and from it by property name.
    /// </summary>
    public class InputProductOrders
    {
        public int Id { get; set; }
        /// <summary>
        /// UserId, ProjectId and SupportRewardId are nullable here, while OutputProductOrders
        /// declares all three as plain int.
        /// </summary>
        public int? UserId { get; set; }
        public int? ProjectId { get; set; }
        public int? SupportRewardId { get; set; }
        public string OrderNo { get; set; }
        public DateTime? OrderTime { get; set; }
        public string ReceiveName { get; set; }
        public string ReceiveAddress { get; set; }
        public string ReceiveTel { get; set; }
        public string ReceiveCode { get; set; }
        public string ExpressMailNo { get; set; }
        public string ExpressMailName { get; set; }
        public string OrderMark { get; set; }
        public bool? IsInvoice { get; set; }
        public string Invoice { get; set; }
        public DateTime? AddTime { get; set; }
        public bool? IsPay { get; set; }
        public decimal? SupportMoney { get; set; }
        public bool? IsSend { get; set; }
        public bool? IsDelete { get; set; }
        public int? BookProductId { get; set; }
    }
}
