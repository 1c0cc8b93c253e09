/*
 * Maps the MyBankCard table with a Guid key that the constructor fills, so each new instance
 * carries its key before insert. Loading a row overwrites that key with the stored one.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Banks
{
    /// <summary>
    /// 我的银行卡（与会员站共用 MyBankCard 表）
    /// </summary>
    [Table("MyBankCard")]
    public class MyBankCard : EntityBase<Guid>
    {
        public MyBankCard()
        {
            Id = CombHelper.NewComb();
        }

        public int Ban_Id { get; set; }

        public int Use_Id { get; set; }

        public string Name { get; set; }

        public string Address { get; set; }

        public int AddressId { get; set; }

        public bool IsDefault { get; set; }

        public int Sort { get; set; }

        public string BandCard { get; set; }

        /// <summary>
        /// Nullable, unlike Ban_Id and Use_Id, so rows with no value in these columns still load.
        /// </summary>
        public int? BandManager_Id { get; set; }

        public int? Users_Id { get; set; }
    }
}
