using System;

namespace WellaRen.Common.Application.UserLuckyRecord.Dto
{
    /// <summary>
    /// Input shape for Models.LuckyRecord, copied to and from it by property name.
    /// </summary>
    public class InputUserLuckyRecord
    {
        public int Id { get; set; }
        public int? UserId { get; set; }
        public int? AwardId { get; set; }
        public string UserName { get; set; }
        public string AwardName { get; set; }
        public DateTime? WinningTime { get; set; }
        public string UserAddress { get; set; }
        public string UserPhone { get; set; }
        public DateTime? AddTime { get; set; }
    }
}
