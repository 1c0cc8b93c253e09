/*
 * Stores one saved delivery address for a user, with a nullable flag for the default address.
 */
using System;

namespace WellaRen.Common.Models
{
    public partial class ProductReceiveAddress
    {
        public int Id { get; set; }
        public Nullable<int> UserId { get; set; }
        public string ReceiveName { get; set; }
        public string ReceiveAddress { get; set; }
        public string ReceiveTel { get; set; }
        /// <summary>
        /// Nothing in this class stops several addresses of one user from all being marked default.
        /// </summary>
        public Nullable<bool> IsDefault { get; set; }
        public Nullable<System.DateTime> AddTime { get; set; }
    }
}
