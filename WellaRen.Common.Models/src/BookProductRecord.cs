/*
 * Records a user's reservation of a reward tier on a project as a serializable data object, with
 * each property storing straight into its own private field. UserId, ProjectId and SupportRewardId
 * are plain nullable ids with no object references or checks behind them.
 */
using System;

namespace WellaRen.Common.Models
{
    /// <summary>
    /// 预定商品记录[BookProductRecord]  
    /// </summary>
    [Serializable]
    public class BookProductRecord
    {
        public BookProductRecord()
        { }
        #region Model
        private int _id;
        private int? _userid;
        private int? _projectid;
        private int? _supportrewardid;
        private DateTime? _addtime;
        /// <summary>
        /// A nullable bool has three states, and per the property comment null counts as not
        /// deleted just like false. Checks should therefore treat null and false alike, for example
        /// testing IsDelete == true to find deleted records.
        /// </summary>
        private bool? _isdelete;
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
        /// 项目ID
        /// </summary>
        public int? ProjectId
        {
            set { _projectid = value; }
            get { return _projectid; }
        }
        /// <summary>
        /// 回报档位ID
        /// </summary>
        public int? SupportRewardId
        {
            set { _supportrewardid = value; }
            get { return _supportrewardid; }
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
        /// 是否删除【0或NULL表示未删除，1表示已删除】
        /// </summary>
        public bool? IsDelete
        {
            set { _isdelete = value; }
            get { return _isdelete; }
        }
        #endregion Model

    }
}
