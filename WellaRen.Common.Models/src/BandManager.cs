using System;
using System.Collections.Generic;

namespace WellaRen.Common.Models
{
    /// <summary>
    /// cm_BandManager_银行管理实体，系统生成
    /// </summary>
    public class BandManager
    {
        public BandManager()
        {
            // Created here so MyBankCard is never null on a new instance, and cards can be
            // attached before the bank is saved.
            this.MyBankCard = new HashSet<MyBankCard>();
        }

        /// <summary>
        /// 获取或设置Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 获取或设置CutName
        /// </summary>
        public string CutName { get; set; }

        /// <summary>
        /// 获取或设置Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 获取或设置Icon
        /// </summary>
        public string Icon { get; set; }

        /// <summary>
        /// 获取或设置IsEnbale
        /// </summary>
        public bool IsEnbale { get; set; }

        /// <summary>
        /// 获取或设置Rate
        /// </summary>
        public double Rate { get; set; }

        /// <summary>
        /// 获取或设置Sort
        /// </summary>
        public int Sort { get; set; }

        /// <summary>
        /// 获取或设置IsDeleted
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// 获取或设置AddDate
        /// </summary>
        public System.DateTime AddDate { get; set; }

        /// <summary>
        /// Virtual so Entity Framework can lazy-load the cards linked to this bank.
        /// </summary>
        public virtual ICollection<MyBankCard> MyBankCard { get; set; }
    }
}
