/*
 * Holds one article as a serializable data object, with its column id, body, display settings, SEO
 * fields and flags, each property wrapping a private field with no checks. Unlike the other models
 * it uses a Guid Id, which the class never generates, so callers must assign it before the object
 * is saved or compared. Status, CheckStatus, Terminal and Sort are plain ints whose meaning is
 * left to the code that sets them.
 */
using System;

namespace WellaRen.Common.Models
{
    /// <summary>
    /// 文章内容[Content]
    /// </summary>
    [Serializable]
    public class Content
    {
        /// <summary>
        /// Sets nothing, so the int fields start at 0, IsDeleted at false, AddDate at
        /// DateTime.MinValue and the strings at null.
        /// </summary>
        public Content()
        { }
        #region Model
        private Guid _id;
        private int _contentcategoryid;
        private string _title;
        /// <summary>
        /// ContentInfo holds the full article text as one string, with no length limit in this
        /// class.
        /// </summary>
        private string _contentinfo;
        private int _status;
        private int _sort;
        /// <summary>
        /// Terminal is a single int, so one article carries exactly one terminal value.
        /// </summary>
        private int _terminal;
        private string _url;
        private string _img;
        private string _author;
        /// <summary>
        /// TotalNum is only stored, and nothing in the class increments it when the article is
        /// read.
        /// </summary>
        private int _totalnum;
        /// <summary>
        /// Key, KeyWords, Description and SeoTitle are independent strings, and none is derived
        /// from Title or ContentInfo.
        /// </summary>
        private string _key;
        private string _keywords;
        private string _description;
        private string _seotitle;
        private bool _isdeleted;
        private DateTime _adddate;
        private int _checkstatus;

		/// <summary>
		/// CheckStatus is set and read independently of Status, so a caller that changes one must
		/// update the other itself.
		/// </summary>
		public int CheckStatus
        {
            set { _checkstatus = value; }
            get { return _checkstatus; }
        }
        public Guid Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 栏目id
        /// </summary>
        public int ContentCategoryId
        {
            set { _contentcategoryid = value; }
            get { return _contentcategoryid; }
        }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            set { _title = value; }
            get { return _title; }
        }
        /// <summary>
        /// 文章内容
        /// </summary>
        public string ContentInfo
        {
            set { _contentinfo = value; }
            get { return _contentinfo; }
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
        /// 排序
        /// </summary>
        public int Sort
        {
            set { _sort = value; }
            get { return _sort; }
        }
        /// <summary>
        /// 终端
        /// </summary>
        public int Terminal
        {
            set { _terminal = value; }
            get { return _terminal; }
        }
        /// <summary>
        /// url
        /// </summary>
        public string Url
        {
            set { _url = value; }
            get { return _url; }
        }
        /// <summary>
        /// 图片
        /// </summary>
        public string Img
        {
            set { _img = value; }
            get { return _img; }
        }
        /// <summary>
        /// 作者
        /// </summary>
        public string Author
        {
            set { _author = value; }
            get { return _author; }
        }
        /// <summary>
        /// 浏览量
        /// </summary>
        public int TotalNum
        {
            set { _totalnum = value; }
            get { return _totalnum; }
        }
        /// <summary>
        /// key
        /// </summary>
        public string Key
        {
            set { _key = value; }
            get { return _key; }
        }
        /// <summary>
        /// keywords
        /// </summary>
        public string KeyWords
        {
            set { _keywords = value; }
            get { return _keywords; }
        }
        /// <summary>
        /// description
        /// </summary>
        public string Description
        {
            set { _description = value; }
            get { return _description; }
        }
        /// <summary>
        /// SeoTitle
        /// </summary>
        public string SeoTitle
        {
            set { _seotitle = value; }
            get { return _seotitle; }
        }
        /// <summary>
        /// IsDeleted
        /// </summary>
        public bool IsDeleted
        {
            // IsDeleted is only a flag; setting it does not remove the article or clear its
            // fields.
            set { _isdeleted = value; }
            get { return _isdeleted; }
        }
        /// <summary>
        /// AddDate
        /// </summary>
        public DateTime AddDate
        {
            set { _adddate = value; }
            get { return _adddate; }
        }

		#endregion Model

	}
}
