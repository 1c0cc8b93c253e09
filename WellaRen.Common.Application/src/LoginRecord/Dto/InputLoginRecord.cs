using System;

namespace WellaRen.Common.Application.LoginRecord.Dto
{
    /// <summary>
    /// Input shape for Models.LoginRecord, copied to and from it by property name.
    /// </summary>
    public class InputLoginRecord
    {
        public int Id { get; set; }
        public int? UserId { get; set; }
        public string LoginIp { get; set; }
        public string IpAddress { get; set; }
        public int? LoginType { get; set; }
        public DateTime? LoginTime { get; set; }
    }
}
