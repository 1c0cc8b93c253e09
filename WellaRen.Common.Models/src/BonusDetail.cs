/*
 * Records one user's share of a dividend batch as a serializable data object with a private field
 * behind each property. Investment, ShareRatio and DividendAmount are stored independently. The
 * class does not compute the amount from the ratio or check that they agree, so whoever fills the
 * object keeps them consistent.
 */
using System;

namespace WellaRen.Common.Models
{
    /// <summary>
    /// 红利批次详情[BonusDetail]  
    /// </summary>
    [Serializable]
    public class BonusDetail
    {
        public BonusDetail()
        { }
        #region Model
        private int _id;
        /// <summary>
        /// Links this detail to a batch only by number; the class holds no Bonus object and does
        /// not check that the number exists.
        /// </summary>
        private int? _bonusnum;
        private int? _userid;
        /// <summary>
        /// UserName is stored alongside UserId, and this class does not keep the two in step.
        /// </summary>
        private string _username;
        private decimal? _investment;
        private decimal? _shareratio;
        private decimal? _dividendamount;
        private DateTime? _addtime;
        public int Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 批次号
        /// </summary>
        public int? BonusNum
        {
            set { _bonusnum = value; }
            get { return _bonusnum; }
        }
        /// <summary>
        /// 用户ID
        /// </summary>
        public int? UserId
        {
            set { _userid = value; }
            get { return _userid; }
        }
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            set { _username = value; }
            get { return _username; }
        }
        /// <summary>
        /// 投资金额
        /// </summary>
        public decimal? Investment
        {
            set { _investment = value; }
            get { return _investment; }
        }
        /// <summary>
        /// 个人份额占比
        /// </summary>
        public decimal? ShareRatio
        {
            set { _shareratio = value; }
            get { return _shareratio; }
        }
        /// <summary>
        /// 分红金额
        /// </summary>
        public decimal? DividendAmount
        {
            set { _dividendamount = value; }
            get { return _dividendamount; }
        }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime? AddTime
        {
            set { _addtime = value; }
            get { return _addtime; }
        }
        #endregion Model

    }
}
