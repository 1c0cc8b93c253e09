/*
 * Records one payment by a user: amount, fee, way and status, the admin who dealt with it with the
 * time and info, plus the adding IP.
 */
namespace WellaRen.Common.Models
{
    using System;
    
    public class UserPay
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string TranId { get; set; }
        public string BillNo { get; set; }
        /// <summary>
        /// Money and Fee are kept as separate decimals, and no total is derived here.
        /// </summary>
        public decimal Money { get; set; }
        public decimal Fee { get; set; }
        public int Way { get; set; }
        public int Status { get; set; }
        public string OffCertificate { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// DealTime and DealAdmin are not nullable, so a payment nobody has dealt with still holds
        /// DateTime.MinValue and 0 unless they are set.
        /// </summary>
        public System.DateTime DealTime { get; set; }
        public int DealAdmin { get; set; }
        public string AdminName { get; set; }
        public string DealInfo { get; set; }
        public string AddIp { get; set; }
        public bool IsEnbale { get; set; }
        /// <summary>
        /// Here IsDeleted and AddDate are nullable, unlike in the other classes in this namespace,
        /// so null is a third possible state.
        /// </summary>
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<System.DateTime> AddDate { get; set; }
    }
}
