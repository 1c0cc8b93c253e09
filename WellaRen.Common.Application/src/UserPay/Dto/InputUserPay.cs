/*
 * Carries a recharge record into UserPayService, where InsertUserPay and UpdateUserPay map it onto
 * Models.UserPay before the repository stores it.
 */
using System;

namespace WellaRen.Common.Application.UserPay.Dto
{
    /// <summary>
    /// Input shape for Models.UserPay, copied to and from it by property name.
    /// </summary>
    public class InputUserPay
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string TranId { get; set; }
        public string BillNo { get; set; }
        public decimal Money { get; set; }
        public decimal Fee { get; set; }
        public int Way { get; set; }
        public int Status { get; set; }
        public string OffCertificate { get; set; }
        public string Remark { get; set; }
        public DateTime DealTime { get; set; }
        public int DealAdmin { get; set; }
        public string AdminName { get; set; }
        public string DealInfo { get; set; }
        public string AddIp { get; set; }
        public bool IsEnbale { get; set; }
        /// <summary>
        /// Unlike DealTime, IsDeleted and AddDate are nullable, so they can stay null instead of
        /// defaulting to false and DateTime.MinValue.
        /// </summary>
        public bool? IsDeleted { get; set; }
        public DateTime? AddDate { get; set; }
    }
}
