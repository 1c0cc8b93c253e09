/*
 * One login attempt keyed by a Guid, with IP, account, result code, type and description. It has a
 * navigation to Users.
 */
using System;

namespace WellaRen.Common.Models
{
    public partial class LoginLog
    {
        public System.Guid Id { get; set; }
        /// <summary>
        /// Use_Id, Users_Id and Users_Id1 are separate columns. This class does not show which of
        /// them the Users navigation uses.
        /// </summary>
        public int Use_Id { get; set; }
        public string Ip { get; set; }
        public string Account { get; set; }
        public int ReturnResult { get; set; }
        public int Type { get; set; }
        public int Users_Id { get; set; }
        public string Description { get; set; }
        public bool IsDeleted { get; set; }
        public System.DateTime AddDate { get; set; }
        public Nullable<int> Users_Id1 { get; set; }
    
        public virtual Users Users { get; set; }
    }
}
