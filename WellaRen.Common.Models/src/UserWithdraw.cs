namespace WellaRen.Common.Models
{
    using System;

    /// <summary>
    /// 用户提现记录。The columns are those of UserWithdraw.Dto.InputUserWithdraw, with the same
    /// types, so the mapping between the two copies every member.
    /// </summary>
    public class UserWithdraw
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }
        public decimal Money { get; set; }
        public decimal Fee { get; set; }
        public decimal SuccessFee { get; set; }
        public decimal SuccessMoney { get; set; }
        public System.DateTime DealTime { get; set; }
        public string DealInfo { get; set; }
        public System.DateTime AddDate { get; set; }
        public bool IsEnbale { get; set; }
        public int DealAdmin { get; set; }
        public string AdminName { get; set; }
        public string AddIp { get; set; }
        /// <summary>
        /// 提现状态: 1 is a paid-out withdrawal (only those are totalled per user).
        /// </summary>
        public int CheckStatus { get; set; }
        public bool IsDeleted { get; set; }
        public string BankCardNum { get; set; }
        public string WaterNum { get; set; }
        public string BankCode { get; set; }
    }
}
