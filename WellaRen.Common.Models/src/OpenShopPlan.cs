/*
 * Holds one shop-opening plan; apart from Id, every value-type field is nullable, so each count,
 * date and amount can be stored as absent.
 */
using System;

namespace WellaRen.Common.Models
{
    public partial class OpenShopPlan
    {
        public int Id { get; set; }
        public Nullable<int> UserId { get; set; }
        public Nullable<int> ProjectId { get; set; }
        public Nullable<int> OpenShopCount { get; set; }
        public Nullable<int> BeginReadyCycle { get; set; }
        public string ShopAdress { get; set; }
        public Nullable<System.DateTime> ShopToBusinessTime { get; set; }
        public Nullable<System.DateTime> ToDividendTime { get; set; }
        /// <summary>
        /// Decimal keeps amounts such as 0.10 exact, unlike double.
        /// </summary>
        public Nullable<decimal> FirstYearToGain { get; set; }
        public string OtherPlan { get; set; }
        public Nullable<System.DateTime> AddTime { get; set; }
    }
}
