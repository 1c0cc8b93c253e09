using System;

namespace WellaRen.Common.Application.Activity.Dto
{
    /// <summary>
    /// Output shape for Models.Activity, copied to and from it by property name.
    /// </summary>
    public class OutputActivity
    {
        public int Id { get; set; }
        public string ActivityName { get; set; }
        public string ActivityContent { get; set; }
        public DateTime? AddTime { get; set; }
        public string ActivityImage { get; set; }
        public string ActivityBackground { get; set; }
        public DateTime? ActivityStartTime { get; set; }
        public DateTime? ActivityEndTime { get; set; }
    }
}
