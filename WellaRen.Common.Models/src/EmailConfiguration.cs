/*
 * Settings for sending mail over SMTP, kept as plain strings with an optional time the row was
 * added.
 */
using System;

namespace WellaRen.Common.Models
{
    public partial class EmailConfiguration
    {
        public int Id { get; set; }
        public string SMTPService { get; set; }
        /// <summary>
        /// The port is a string, so it must be parsed before any numeric use.
        /// </summary>
        public string SMTPPort { get; set; }
        public string EmailNikeName { get; set; }
        public string EmailAccount { get; set; }
        public string EmailPassWord { get; set; }
        public Nullable<System.DateTime> AddTime { get; set; }
    }
}
