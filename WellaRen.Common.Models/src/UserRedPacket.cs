/*
 * Holds one red packet record in plain properties, with no validation or behavior; partial, so
 * other files may extend it.
 */
using System;

namespace WellaRen.Common.Models
{
    public partial class UserRedPacket
    {
        public int Id { get; set; }
        public int UsersId { get; set; }
        /// <summary>
        /// Both ids are nullable, so a record may carry neither, one or both, while the int fields
        /// default to 0.
        /// </summary>
        public Nullable<int> ProjectsId { get; set; }
        public Nullable<int> BookProjectId { get; set; }
        public decimal Money { get; set; }
        public decimal MinInvestmentMoney { get; set; }
        public System.DateTime ValidTime { get; set; }
        public string Description { get; set; }
        public bool IsDeleted { get; set; }
        public System.DateTime AddDate { get; set; }
        public Nullable<System.DateTime> Activate { get; set; }
        public Nullable<System.DateTime> HoursOfUse { get; set; }
        public int Type { get; set; }
    }
}
