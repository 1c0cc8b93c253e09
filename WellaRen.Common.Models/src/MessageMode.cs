/*
 * Holds one named message mode with an optional AddTime and no logic.
 */
using System;

namespace WellaRen.Common.Models
{
    /// <summary>
    /// 收录中奖短信模型表
    /// </summary>
    public class MessageMode
    {
        public int Id { get; set; }
        public string ModeName { get; set; }
        public DateTime? AddTime { get; set; }
    }
}
