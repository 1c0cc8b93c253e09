/*
 * Entity for a login provider with its endpoint, app credentials, icon and enable and delete
 * flags, plus the AuthLogins rows that reference it.
 */
using System;
using System.Collections.Generic;


namespace WellaRen.Common.Models
{
    /// <summary>
    /// cm_Auth_表
    /// </summary>
    public class Auth
    {
        public Auth()
        {
            // Starts AuthLogins as an empty set, so callers can add to it without a null check.
            this.AuthLogins = new HashSet<AuthLogins>();
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public string AppId { get; set; }
        public string AppSecret { get; set; }
        public string Icon { get; set; }
        public bool IsEnbale { get; set; }
        public bool IsDeleted { get; set; }
        public System.DateTime AddDate { get; set; }

        public virtual ICollection<AuthLogins> AuthLogins { get; set; }
    }
}
