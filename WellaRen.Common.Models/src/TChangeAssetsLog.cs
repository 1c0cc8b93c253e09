/*
 * Holds one log entry for a change to a user's assets: values before and after, who performed it
 * and in what role, a status, and a deleted flag. It reaches the owning user through the Users
 * navigation property.
 */
namespace WellaRen.Common.Models
{
    using System;
    
    public class TChangeAssetsLog
    {
        public System.Guid Id { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }
        public int Category { get; set; }
        /// <summary>
        /// Initialvalues, AfterChangeValue and ChageValue are set independently, and nothing here
        /// keeps ChageValue equal to their difference.
        /// </summary>
        public decimal Initialvalues { get; set; }
        public decimal AfterChangeValue { get; set; }
        public decimal ChageValue { get; set; }
        public int Status { get; set; }
        public string Description { get; set; }
        public string OperationRole { get; set; }
        public int OperationUserId { get; set; }
        public string OperationUserName { get; set; }
        public bool IsDeleted { get; set; }
        public System.DateTime AddDate { get; set; }
    
        /// <summary>
        /// Virtual, so a derived type may override it.
        /// </summary>
        public virtual Users Users { get; set; }
    }
}
