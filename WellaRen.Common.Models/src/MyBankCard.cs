/*
 * Holds one bank card record with a Guid key, a default flag, a sort position and a soft-delete
 * flag, plus optional references to a BandManager and a Users record.
 */
using System;

namespace WellaRen.Common.Models
{
    public partial class MyBankCard
    {
        public System.Guid Id { get; set; }
        public int Ban_Id { get; set; }
        public int Use_Id { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public int AddressId { get; set; }
        public bool IsDefault { get; set; }
        public int Sort { get; set; }
        public string BandCard { get; set; }
        public bool IsDeleted { get; set; }
        public System.DateTime AddDate { get; set; }
        /// <summary>
        /// Unlike Ban_Id and Use_Id, these two ids are nullable and may be left unset.
        /// </summary>
        public Nullable<int> BandManager_Id { get; set; }
        public Nullable<int> Users_Id { get; set; }
    
        public virtual BandManager BandManager { get; set; }
        public virtual Users Users { get; set; }
    }
}
