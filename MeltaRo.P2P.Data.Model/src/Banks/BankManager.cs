/*
 * Entity Framework maps this class to the BandManager table, and each column name follows its
 * property name. Renaming a property such as IsEnbale therefore changes the column it reads,
 * unless a Column attribute is added.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Banks
{
    /// <summary>
    /// 银行（与会员站共用 BandManager 表）
    /// </summary>
    [Table("BandManager")]
    public class BankManager : EntityBase<int>
    {
        public string CutName { get; set; }

        public string Name { get; set; }

        public string Icon { get; set; }

        public bool IsEnbale { get; set; }

        public double Rate { get; set; }

        public int Sort { get; set; }
    }
}
