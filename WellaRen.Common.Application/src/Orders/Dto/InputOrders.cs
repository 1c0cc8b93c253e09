/*
 * Carries a points-mall order into the application layer. It holds the order number, status and
 * timestamps, the points paid, the receiver's details, and the goods name and quantity. AutoMapper
 * copies it to Models.Orders by matching property names. Every value type is nullable, so unset
 * fields stay null.
 */
using System;

namespace WellaRen.Common.Application.Orders.Dto
{
    /// <summary>
    /// Input shape for Models.Orders, copied to and from it by property name.
    /// </summary>
    public class InputOrders
    {
        public int Id { get; set; }
        public int? OrderNo { get; set; }
        public DateTime? OrderTime { get; set; }
        public int? UserId { get; set; }
        public DateTime? SendTime { get; set; }
        public DateTime? ReceiveTime { get; set; }
        public DateTime? CancelTime { get; set; }
        public int? OrderStatus { get; set; }
        public string OrderMark { get; set; }
        public int? PayPoint { get; set; }
        public DateTime? AddTime { get; set; }
        public string ReceiveName { get; set; }
        public string ReceiveAddress { get; set; }
        public string ReceiveTel { get; set; }
        public string ReceiveZipCode { get; set; }
        public string GoodsName { get; set; }
        public int? OrdersGoodsNum { get; set; }
    }
}
