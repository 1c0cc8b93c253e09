/*
 * Holds one point log entry in plain properties, with no logic; the partial declaration lets
 * another file add members to the same class.
 */
using System;

namespace WellaRen.Common.Models
{
    public partial class UserPointLog
    {
        /// <summary>
        /// Unlike the int keys of the other models here, this key is a Guid.
        /// </summary>
        public System.Guid Id { get; set; }
        public int UId { get; set; }
        public int ChangePoint { get; set; }
        public int BeforePoint { get; set; }
        public int EndPoint { get; set; }
        public string Ext { get; set; }
        public int RuleType { get; set; }
        public bool IsDeleted { get; set; }
        public System.DateTime AddDate { get; set; }
    }
}
