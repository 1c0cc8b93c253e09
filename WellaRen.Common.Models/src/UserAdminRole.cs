/*
 * Pairs a user with a role and keeps both names next to the ids.
 */
namespace WellaRen.Common.Models
{
    using System;
    
    public class UserAdminRole
    {
        public int Id { get; set; }
        public Nullable<int> UserId { get; set; }
        /// <summary>
        /// RoleId is a string, while UserId is a nullable int.
        /// </summary>
        public string RoleId { get; set; }
        public Nullable<System.DateTime> AddTime { get; set; }
        public string UserName { get; set; }
        public string RoleName { get; set; }
    }
}
