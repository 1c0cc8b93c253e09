/*
 * Holds one text message entry with no logic; TypeId, ModeId and IsEnable are nullable, so each
 * may be left unset.
 */
using System;

namespace WellaRen.Common.Models
{
    /// <summary>
    /// 短信
    /// </summary>
    public class MessageCore
    {
        public int Id { get; set; }
        public int? TypeId { get; set; }
        public int? ModeId { get; set; }
        public string Contents { get; set; }
        public bool? IsEnable { get; set; }
        public DateTime? AddTime { get; set; }
        public string Theme { get; set; }
    }
}
