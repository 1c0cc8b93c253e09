/*
 * Holds one order with its timing, status, points paid, receiver details, goods name and count;
 * all numbers and dates besides Id are nullable, so an unset field reads as null rather than zero.
 */
using System;

namespace WellaRen.Common.Models
{
    public partial class Orders
    {
        public int Id { get; set; }
        public Nullable<int> OrderNo { get; set; }
        public Nullable<System.DateTime> OrderTime { get; set; }
        public Nullable<int> UserId { get; set; }
        /// <summary>
        /// Send, receive and cancel times stay null until set, so null is how code can tell no time
        /// has been recorded.
        /// </summary>
        public Nullable<System.DateTime> SendTime { get; set; }
        public Nullable<System.DateTime> ReceiveTime { get; set; }
        public Nullable<System.DateTime> CancelTime { get; set; }
        public Nullable<int> OrderStatus { get; set; }
        public string OrderMark { get; set; }
        public Nullable<int> PayPoint { get; set; }
        public Nullable<System.DateTime> AddTime { get; set; }
        public string ReceiveName { get; set; }
        public string ReceiveAddress { get; set; }
        public string ReceiveTel { get; set; }
        public string ReceiveZipCode { get; set; }
        public string GoodsName { get; set; }
        public Nullable<int> OrdersGoodsNum { get; set; }
    }
}
