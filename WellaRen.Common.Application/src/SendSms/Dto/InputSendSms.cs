using System;

namespace WellaRen.Common.Application.SendSms.Dto
{
    /// <summary>
    /// Input shape for Models.SendSms, copied to and from it by property name.
    /// </summary>
    public class InputSendSms
    {
        public int Id { get; set; }
        public string Mobile { get; set; }
        public string Ip { get; set; }
        public DateTime? AddTime { get; set; }
        public string Code { get; set; }
        public string Url { get; set; }
        public int? Platform { get; set; }
        public string Referer { get; set; }
        public string SessionId { get; set; }
    }
}
