/*
 * Holds one sales entry mapped to the zc_Sales table and serialized as a data contract. Each
 * setter stores its value and raises a change notification only when the new value differs from
 * the current one.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Zc
{
    /// <summary>
    /// 领跑者销售额实体
    /// </summary>
    [DataContract(IsReference = true)]
    [Serializable]
    [Table("zc_Sales")]
    public partial class Sales : BaseModelWithChange
    {


        private DateTime _Time;
        /// <summary>
        /// 时间
        /// </summary>
        [DataMember]
        public DateTime Time
        {
            get { return this._Time; }
            set
            {
                // Equal assignments are skipped, so setting the same Time twice notifies only
                // once.
                if (this._Time != value)
                {

                    this._Time = value;
                    OnPropertyChanged("Time");
                }
            }
        }



        /// <summary>
        /// Kept as a string of at most 255 characters by StringLength, so any amount in it is text.
        /// </summary>
        private string _Remark;
        /// <summary>
        /// 当天销售额
        /// </summary>
        [DataMember]
        [StringLength(255)]
        public string Remark
        {
            get { return this._Remark; }
            set
            {
                if (this._Remark != value)
                {

                    this._Remark = value;
                    OnPropertyChanged("Remark");
                }
            }
        }

        /// <summary>
        /// Being nullable, it has three states: null, true and false.
        /// </summary>
        private Nullable<bool> _Status;
        /// <summary>
        /// 系统是否自动计算
        /// </summary>
        [DataMember]
        public Nullable<bool> Status
        {
            get { return this._Status; }
            set
            {
                if (this._Status != value)
                {

                    this._Status = value;
                    OnPropertyChanged("Status");
                }
            }
        }
    }
}
