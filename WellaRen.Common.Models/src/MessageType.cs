/*
 * Holds one named message type; its timestamp property is AddDate, not AddTime.
 */
using System;

namespace WellaRen.Common.Models
{
    /// <summary>
    /// 收录中奖短信类型 
    /// </summary>
    public class MessageType
    {
        public int Id { get; set; }
        public string TypeName { get; set; }
        public DateTime? AddDate { get; set; }
    }
}
