/*
 * Stores one bank account of a user, with flags for default and deleted and an add date.
 */
namespace WellaRen.Common.Models
{
    using System;
    
    public class UserBank
    {
        public int Id { get; set; }
        public string BankName { get; set; }
        public int UserId { get; set; }
        public string BankNum { get; set; }
        public int BankId { get; set; }
        public string BankAdress { get; set; }
        public bool IsDefault { get; set; }
        public bool IsDeleted { get; set; }
        /// <summary>
        /// AddDate is not nullable, so it holds DateTime.MinValue unless it is set.
        /// </summary>
        public System.DateTime AddDate { get; set; }
    }
}
