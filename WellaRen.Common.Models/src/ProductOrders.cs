/*
 * Holds one order row: which user, project and reward it belongs to, where it ships, invoice and
 * courier details, and payment, shipping and deletion flags. Almost every field is nullable, so a
 * missing value means unknown rather than false or zero.
 */
using System;

namespace WellaRen.Common.Models
{
    public partial class ProductOrders
    {
        public int Id { get; set; }
        public Nullable<int> UserId { get; set; }
        public Nullable<int> ProjectId { get; set; }
        public Nullable<int> SupportRewardId { get; set; }
        public string OrderNo { get; set; }
        public Nullable<System.DateTime> OrderTime { get; set; }
        public string ReceiveName { get; set; }
        public string ReceiveAddress { get; set; }
        public string ReceiveTel { get; set; }
        public string ReceiveCode { get; set; }
        public string ExpressMailNo { get; set; }
        public string ExpressMailName { get; set; }
        public string OrderMark { get; set; }
        public Nullable<bool> IsInvoice { get; set; }
        public string Invoice { get; set; }
        public Nullable<System.DateTime> AddTime { get; set; }
        /// <summary>
        /// IsPay, IsSend and IsDelete are separate nullable flags, and nothing here keeps them
        /// consistent with one another.
        /// </summary>
        public Nullable<bool> IsPay { get; set; }
        public Nullable<decimal> SupportMoney { get; set; }
        public Nullable<bool> IsSend { get; set; }
        public Nullable<bool> IsDelete { get; set; }
        public Nullable<int> BookProductId { get; set; }
    }
}
