/*
 * Holds one entry of a project's record list, mapped to the zc_TermLoansRecord table and
 * serialized as a data contract. The service layer selects these by ProjectId. Each setter writes
 * its field and raises a change notification only when the value actually changes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Zc
{
    /// <summary>
    /// 领跑者名单 实体
    /// </summary>
    [DataContract(IsReference = true)]
    [Serializable]
    [Table("zc_TermLoansRecord")]
    public partial class TermLoansRecord : BaseModelWithChange
    {


        /// <summary>
        /// Links the entry to a project. GetTermLoansRecordList and GetTermLoansRecordByProjectId
        /// select records by this value.
        /// </summary>
        private int _ProjectId;
        /// <summary>
        /// 领跑者ID
        /// </summary>
        [DataMember]
        [Required(ErrorMessage = "请输入ProjectId")]
        public int ProjectId
        {
            get { return this._ProjectId; }
            set
            {
                // The inequality check means that assigning the current value raises no
                // OnPropertyChanged.
                if (this._ProjectId != value)
                {

                    this._ProjectId = value;
                    OnPropertyChanged("ProjectId");
                }
            }
        }


        /// <summary>
        /// An identifier kept as text of at most 20 characters.
        /// </summary>
        private string _TouShenId;
        /// <summary>
        /// 投资人编号
        /// </summary>
        [DataMember]
        [StringLength(20)]
        public string TouShenId
        {
            get { return this._TouShenId; }
            set
            {
                if (this._TouShenId != value)
                {

                    this._TouShenId = value;
                    OnPropertyChanged("TouShenId");
                }
            }
        }


        private string _TouShenName;
        /// <summary>
        /// 投资人姓名
        /// </summary>
        [DataMember]
        [StringLength(150)]
        public string TouShenName
        {
            get { return this._TouShenName; }
            set
            {
                if (this._TouShenName != value)
                {

                    this._TouShenName = value;
                    OnPropertyChanged("TouShenName");
                }
            }
        }


        /// <summary>
        /// The amount is kept as a string of at most 50 characters, so any arithmetic or numeric
        /// ordering needs a parse first.
        /// </summary>
        private string _InvestMoney;
        /// <summary>
        /// 投资金额
        /// </summary>
        [DataMember]
        [StringLength(50)]
        public string InvestMoney
        {
            get { return this._InvestMoney; }
            set
            {
                if (this._InvestMoney != value)
                {

                    this._InvestMoney = value;
                    OnPropertyChanged("InvestMoney");
                }
            }
        }


        /// <summary>
        /// Stored as a string of at most 150 characters.
        /// </summary>
        private string _TouShenAvatar;
        /// <summary>
        /// 头像
        /// </summary>
        [DataMember]
        [StringLength(150)]
        public string TouShenAvatar
        {
            get { return this._TouShenAvatar; }
            set
            {
                if (this._TouShenAvatar != value)
                {

                    this._TouShenAvatar = value;
                    OnPropertyChanged("TouShenAvatar");
                }
            }
        }
    
        
    }
}
