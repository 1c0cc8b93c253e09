/*
 * Simpler login entry keyed by int, with the IP, a resolved address text, a nullable login type
 * and a nullable login time.
 */
using System;

namespace WellaRen.Common.Models
{
    public partial class LoginRecord
    {
        public int Id { get; set; }
        public Nullable<int> UserId { get; set; }
        public string LoginIp { get; set; }
        public string IpAddress { get; set; }
        public Nullable<int> LoginType { get; set; }
        public Nullable<System.DateTime> LoginTime { get; set; }
    }
}
