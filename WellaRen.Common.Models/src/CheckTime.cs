/*
 * Tracks when a project reached each review and lifecycle step and who performed it, as a
 * serializable data object. The steps come in pairs: each nullable DateTime is followed by a
 * string naming the operator for that step, so every stage has its own time and its own operator
 * text. A null time means the step has no recorded time. The class does not enforce that steps
 * happen in order, or that a user is set whenever a time is. UserId, Status and ProjectId are
 * non-nullable ints.
 */
using System;

namespace WellaRen.Common.Models
{
    /// <summary>
    /// 审核项目时间记录[CheckTime]  
    /// </summary>
    [Serializable]
    public class CheckTime
    {
        /// <summary>
        /// Sets nothing, so UserId, Status and ProjectId start at 0, and every time and operator
        /// field starts at null.
        /// </summary>
        public CheckTime()
        { }
        #region Model
        private int _id;
        /// <summary>
        /// UserId is an int id, while each per-step operator below is a string. The two are
        /// separate fields, and the class does not copy one into the other.
        /// </summary>
        private int _userid;
        /// <summary>
        /// Status is a bare int with no range check, and the class does not tie it to which step
        /// times are filled.
        /// </summary>
        private int _status;
        private int _projectid;
        /// <summary>
        /// Each time field is nullable, so a step that has not been reached can stay null instead
        /// of DateTime.MinValue; test HasValue before reading Value.
        /// </summary>
        private DateTime? _checksuccesstime;
        private string _checksuccesstimeuser;
        private DateTime? _preheattime;
        private string _preheattimeuser;
        private DateTime? _preheatedtime;
        private string _preheatedtimeuser;
        private DateTime? _fangkuantime;
        private string _fangkuantimeuser;
        private DateTime? _xuanzhitime;
        private string _xuanzhitimeuser;
        private DateTime? _jingyingtime;
        private string _jingyingtimeuser;
        private DateTime? _fenhongtime;
        private string _fenhongtimeuser;
        /// <summary>
        /// EndTime and EndTimeUser are set like every other pair, and setting them does not clear
        /// or block the other step fields.
        /// </summary>
        private DateTime? _endtime;
        private string _endtimeuser;
        /// <summary>
        /// AddTime is separate from the step times and is not filled in automatically.
        /// </summary>
        private DateTime? _addtime;
        public int Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 操作人
        /// </summary>
        public int UserId
        {
            set { _userid = value; }
            get { return _userid; }
        }
        /// <summary>
        /// 状态
        /// </summary>
        public int Status
        {
            set { _status = value; }
            get { return _status; }
        }
        /// <summary>
        /// 项目ID
        /// </summary>
        public int ProjectId
        {
            set { _projectid = value; }
            get { return _projectid; }
        }
        /// <summary>
        /// 审核通过时间
        /// </summary>
        public DateTime? CheckSuccessTime
        {
            // Setting a time and setting its operator are two separate calls, so a caller that
            // sets only one leaves the pair half filled.
            set { _checksuccesstime = value; }
            get { return _checksuccesstime; }
        }
        /// <summary>
        /// 审核通过时间操作人
        /// </summary>
        public string CheckSuccessTimeUser
        {
            set { _checksuccesstimeuser = value; }
            get { return _checksuccesstimeuser; }
        }
        /// <summary>
        /// 预热时间
        /// </summary>
        public DateTime? PreHeatTime
        {
            set { _preheattime = value; }
            get { return _preheattime; }
        }
        /// <summary>
        /// 预热时间操作人
        /// </summary>
        public string PreHeatTimeUser
        {
            set { _preheattimeuser = value; }
            get { return _preheattimeuser; }
        }
        /// <summary>
        /// 预热结束时间
        /// </summary>
        public DateTime? PreHeatedTime
        {
            set { _preheatedtime = value; }
            get { return _preheatedtime; }
        }
        /// <summary>
        /// 预热结束时间操作人
        /// </summary>
        public string PreHeatedTimeUser
        {
            set { _preheatedtimeuser = value; }
            get { return _preheatedtimeuser; }
        }
        /// <summary>
        /// 放款时间
        /// </summary>
        public DateTime? FangKuanTime
        {
            set { _fangkuantime = value; }
            get { return _fangkuantime; }
        }
        /// <summary>
        /// 放款时间操作人
        /// </summary>
        public string FangKuanTimeUser
        {
            set { _fangkuantimeuser = value; }
            get { return _fangkuantimeuser; }
        }
        /// <summary>
        /// 选址时间
        /// </summary>
        public DateTime? XuanZhiTime
        {
            set { _xuanzhitime = value; }
            get { return _xuanzhitime; }
        }
        /// <summary>
        /// 选址时间操作人
        /// </summary>
        public string XuanZhiTimeUser
        {
            set { _xuanzhitimeuser = value; }
            get { return _xuanzhitimeuser; }
        }
        /// <summary>
        /// 经营时间
        /// </summary>
        public DateTime? JingYingTime
        {
            set { _jingyingtime = value; }
            get { return _jingyingtime; }
        }
        /// <summary>
        /// 经营时间操作人
        /// </summary>
        public string JingYingTimeUser
        {
            set { _jingyingtimeuser = value; }
            get { return _jingyingtimeuser; }
        }
        /// <summary>
        /// 分红时间
        /// </summary>
        public DateTime? FenHongTime
        {
            set { _fenhongtime = value; }
            get { return _fenhongtime; }
        }
        /// <summary>
        /// 分红时间操作人
        /// </summary>
        public string FenHongTimeUser
        {
            set { _fenhongtimeuser = value; }
            get { return _fenhongtimeuser; }
        }
        /// <summary>
        /// 终止时间
        /// </summary>
        public DateTime? EndTime
        {
            set { _endtime = value; }
            get { return _endtime; }
        }
        /// <summary>
        /// 终止时间操作人
        /// </summary>
        public string EndTimeUser
        {
            set { _endtimeuser = value; }
            get { return _endtimeuser; }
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
