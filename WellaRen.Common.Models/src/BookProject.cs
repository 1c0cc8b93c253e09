/*
 * Records a user's booking of shares in a project as a serializable data object whose properties
 * each wrap one private field. BookNum and BookMoney are stored separately, and nothing here
 * multiplies one into the other or validates either. ProjectStatus and IsBook are set
 * independently, so the class does not stop combinations such as a cancelled status with IsBook
 * true.
 */
using System;

namespace WellaRen.Common.Models
{
    /// <summary>
    /// 预定项目记录[BookProject]  
    /// </summary>
    [Serializable]
    public class BookProject
    {
        public BookProject()
        { }
        #region Model
        private int _id;
        private int? _userid;
        private int? _projectid;
        private int? _booknum;
        private decimal? _bookmoney;
        private DateTime? _addtime;
        /// <summary>
        /// Held as an int? code, and the setter accepts any value or null, not only the three
        /// listed in the property comment.
        /// </summary>
        private int? _projectstatus;
        private bool? _isbook;
        /// <summary>
        /// Plain string; the class does not parse or check the order number it holds.
        /// </summary>
        private string _source;
        public int Id
        {
            set { _id = value; }
            get { return _id; }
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
        /// The project the booking belongs to, held only as a nullable id.
        /// </summary>
        public int? ProjectId
        {
            set { _projectid = value; }
            get { return _projectid; }
        }
        /// <summary>
        /// 预定份额
        /// </summary>
        public int? BookNum
        {
            set { _booknum = value; }
            get { return _booknum; }
        }
        /// <summary>
        /// 预定金额
        /// </summary>
        public decimal? BookMoney
        {
            set { _bookmoney = value; }
            get { return _bookmoney; }
        }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime? AddTime
        {
            set { _addtime = value; }
            get { return _addtime; }
        }
        /// <summary>
        /// 项目预订状态【1预定中 2预定成功 3取消】
        /// </summary>
        public int? ProjectStatus
        {
            set { _projectstatus = value; }
            get { return _projectstatus; }
        }
        /// <summary>
        /// 是否已投资 1已投资 0未投资
        /// </summary>
        public bool? IsBook
        {
            set { _isbook = value; }
            get { return _isbook; }
        }
        /// <summary>
        /// 投标来源 订单号 
        /// </summary>
        public string Source
        {
            set { _source = value; }
            get { return _source; }
        }
        #endregion Model

    }
}
