using System;

namespace WellaRen.Common.Application.UserPointLog.Dto
{
    /// <summary>
    /// Input shape for Models.UserPointLog, copied to and from it by property name.
    /// </summary>
    public class InputUserPointLog
    {
        public Guid Id { get; set; }
        public int UId { get; set; }
        public int ChangePoint { get; set; }
        public int BeforePoint { get; set; }
        public int EndPoint { get; set; }
        public string Ext { get; set; }
        public int RuleType { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime AddDate { get; set; }
    }
}
