using System;

namespace WellaRen.Common.Application.UserBank.Dto
{
    /// <summary>
    /// Input and output shape for Models.UserBank, copied to and from it by property name.
    /// </summary>
    public class InputAndOutputUserBank
    {
        public int Id { get; set; }
        public string BankName { get; set; }
        public int UserId { get; set; }
        public string BankNum { get; set; }
        public int BankId { get; set; }
        public string BankAdress { get; set; }
        public bool IsDefault { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime AddDate { get; set; }
    }
}
