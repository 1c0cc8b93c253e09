/*
 * Holds one logged action with the acting user's id, user, real and role names, a category number,
 * a description, an IP string, the time and a soft-delete flag.
 */
using System;

namespace WellaRen.Common.Models
{
    public partial class OperationLog
    {
        public System.Guid Id { get; set; }
        public int OperationUser { get; set; }
        public int CategoryNum { get; set; }
        public string UserName { get; set; }
        public string RealName { get; set; }
        public string RoleName { get; set; }
        public string Description { get; set; }
        public string Ip { get; set; }
        public bool IsDeleted { get; set; }
        public System.DateTime AddDate { get; set; }
    }
}
