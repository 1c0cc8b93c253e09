using System;

namespace WellaRen.Common.Application.ActivityRegistration.Dto
{
    /// <summary>
    /// Output shape for Models.ActivityRegistration, copied to and from it by property name.
    /// </summary>
    public class OutputActivityRegistration
    {
        public int Id { get; set; }
        public int? ActivityId { get; set; }
        public string UserPhone { get; set; }
        public string UserName { get; set; }
        public string ActivityRegName { get; set; }
        public string ActivityRegPhone { get; set; }
        public DateTime? AddTime { get; set; }
    }
}
