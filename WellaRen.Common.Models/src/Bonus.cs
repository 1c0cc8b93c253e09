/*
 * Describes one dividend batch for a project as a serializable data object whose properties each
 * wrap a private field one to one. Every field except Id is nullable, so a fresh instance reports
 * null for project, period bounds, rate and add time until they are set. Callers must handle the
 * null case before doing date or decimal arithmetic.
 */
using System;

namespace WellaRen.Common.Models
{
    /// <summary>
    /// 红利批次[Bonus]  
    /// </summary>
    [Serializable]
    public class Bonus
    {
        public Bonus()
        { }
        #region Model
        private int _id;
        private int? _projectid;
        private DateTime? _bonusstarttime;
        private DateTime? _bonusendtime;
        /// <summary>
        /// Periods and BonusYear are free-form strings, and the class neither parses them nor
        /// checks them against BonusStartTime and BonusEndTime.
        /// </summary>
        private string _periods;
        private string _bonusyear;
        /// <summary>
        /// Decimal keeps the rate exact, and the setter does not limit its range or scale.
        /// </summary>
        private decimal? _thisreturnrate;
        private DateTime? _addtime;
        public int Id
        {
            set { _id = value; }
            get { return _id; }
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
        /// 开始时间
        /// </summary>
        public DateTime? BonusStartTime
        {
            set { _bonusstarttime = value; }
            get { return _bonusstarttime; }
        }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? BonusEndTime
        {
            set { _bonusendtime = value; }
            get { return _bonusendtime; }
        }
        /// <summary>
        /// 第几期分红
        /// </summary>
        public string Periods
        {
            set { _periods = value; }
            get { return _periods; }
        }
        /// <summary>
        /// 红利年
        /// </summary>
        public string BonusYear
        {
            set { _bonusyear = value; }
            get { return _bonusyear; }
        }
        /// <summary>
        /// 分红率
        /// </summary>
        public decimal? ThisReturnRate
        {
            set { _thisreturnrate = value; }
            get { return _thisreturnrate; }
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
