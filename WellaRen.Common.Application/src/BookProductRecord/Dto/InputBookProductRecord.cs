using System;

namespace WellaRen.Common.Application.BookProductRecord.Dto
{
    /// <summary>
    /// Input shape for Models.BookProductRecord, copied to and from it by property name.
    /// </summary>
    public class InputBookProductRecord
    {
        public int Id { get; set; }
        public int? UserId { get; set; }
        public int? ProjectId { get; set; }
        public int? SupportRewardId { get; set; }
        public DateTime? AddTime { get; set; }
        public bool? IsDelete { get; set; }
    }
}
