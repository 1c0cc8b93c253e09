using System;

namespace WellaRen.Common.Application.BookProductRecord.Dto
{
    /// <summary>
    /// Output shape for Models.BookProductRecord, copied to and from it by property name.
    /// ProjectId differs from the model as the member site reads it.
    /// </summary>
    public class OutputBookProductRecord
    {
        public int Id { get; set; }
        public int? UserId { get; set; }
        public int ProjectId { get; set; }
        public int? SupportRewardId { get; set; }
        public DateTime? AddTime { get; set; }
        public bool? IsDelete { get; set; }
    }
}
