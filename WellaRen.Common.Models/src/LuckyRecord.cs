/*
 * Holds one prize-win entry as settable properties with no logic; the user and the award appear
 * both as nullable ids and as name text.
 */
using System;

namespace WellaRen.Common.Models
{
    /// <summary>
    /// 中奖
    /// </summary>
    public class LuckyRecord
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
