/*
 * Describes one user level with its Credit, quota and service fee values, where flags switch the
 * authentications and the quota on or off.
 */
namespace WellaRen.Common.Models
{
    using System;
    
    public class UserLevel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Icon { get; set; }
        public int Credit { get; set; }
        public string Authentications { get; set; }
        public bool IsAuthentications { get; set; }
        /// <summary>
        /// Quota and ServiceFee are float rather than decimal, so fractional values are stored as
        /// binary approximations.
        /// </summary>
        public float Quota { get; set; }
        public bool IsQuota { get; set; }
        public float ServiceFee { get; set; }
        public bool IsEnbale { get; set; }
        /// <summary>
        /// Sort is a plain int, and this class does not apply any ordering.
        /// </summary>
        public int Sort { get; set; }
        public bool IsDeleted { get; set; }
        public System.DateTime AddDate { get; set; }
    }
}
