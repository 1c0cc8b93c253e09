/*
 * Records points given to a user at a sign time, with a deleted flag and an add date.
 */
namespace WellaRen.Common.Models
{
    using System;
    
    public class UserPoint
    {
        public int Id { get; set; }
        /// <summary>
        /// UId is a bare int user key with no navigation property.
        /// </summary>
        public int UId { get; set; }
        public int Point { get; set; }
        public System.DateTime SignTime { get; set; }
        public bool IsDeleted { get; set; }
        public System.DateTime AddDate { get; set; }
    }
}
