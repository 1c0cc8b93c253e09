/*
 * Plain data record of a loan amount with its purpose, remark and add time, optionally tied to a
 * project.
 */
namespace WellaRen.Common.Models
{
    using System;
    
    public class TermLoansRecord
    {
        public int Id { get; set; }
        /// <summary>
        /// Every value-type field except Id is nullable, so a row may leave out the amount, time or
        /// project.
        /// </summary>
        public Nullable<decimal> LoanAmount { get; set; }
        public string Purpose { get; set; }
        public string Entering { get; set; }
        public string Remark { get; set; }
        public Nullable<System.DateTime> AddTime { get; set; }
        public Nullable<int> ProjectId { get; set; }
    }
}
