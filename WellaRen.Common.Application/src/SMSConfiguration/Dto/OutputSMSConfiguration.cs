using System;

namespace WellaRen.Common.Application.SMSConfiguration.Dto
{
    /// <summary>
    /// Output shape for Models.SMSConfiguration, copied to and from it by property name.
    /// </summary>
    public class OutputSMSConfiguration
    {
        public int Id { get; set; }
        public string EnterpriseId { get; set; }
        public string Account { get; set; }
        public string PassWord { get; set; }
        public string Interface { get; set; }
        public string extend1 { get; set; }
        public string extend2 { get; set; }
        public DateTime? AddTime { get; set; }
    }
}
