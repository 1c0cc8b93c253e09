using System;

namespace WellaRen.Common.Application.EmailConfiguration.Dto
{
    /// <summary>
    /// Output shape for Models.EmailConfiguration, copied to and from it by property name.
    /// </summary>
    public class OutputEmailConfiguration
    {
        public int Id { get; set; }
        public string SMTPService { get; set; }
        public string SMTPPort { get; set; }
        public string EmailNikeName { get; set; }
        public string EmailAccount { get; set; }
        public string EmailPassWord { get; set; }
        public DateTime? AddTime { get; set; }
    }
}
