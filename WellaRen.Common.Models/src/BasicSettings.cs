/*
 * Holds one row of site-wide company settings as a serializable data object, where each public
 * property reads and writes its own private backing field with no validation, conversion or side
 * effects. Because the class is marked Serializable, field-based serializers such as
 * BinaryFormatter store the private field names. Renaming a backing field therefore changes the
 * serialized form even when the property name stays the same.
 */
using System;


namespace WellaRen.Common.Models
{
    /// <summary>
    /// 基本设置表[BasicSettings]  
    /// </summary>
    [Serializable]
    public class BasicSettings
    {
        /// <summary>
        /// Sets nothing, so a new instance has Id, bill, ClosingDate and CollectionDay at 0,
        /// IsDeleted at false, AddDate at DateTime.MinValue and every string field at null until a
        /// caller assigns them.
        /// </summary>
        public BasicSettings()
        { }
        #region Model
        private int _id;
        private string _name;
        private string _url;
        private string _tel;
        private string _logo;
        private string _pwd;
        private string _beian;
        private string _fax;
        private string _email;
        private string _address;
        private string _zip;
        private string _contact;
        /// <summary>
        /// Kept as a plain int, and the setter accepts any value, so only callers hold it to the 0
        /// or 1 the property comment describes.
        /// </summary>
        private int _bill;
        /// <summary>
        /// ClosingDate and CollectionDay are each stored as a single int, not as DateTime values,
        /// and no range check is made on either.
        /// </summary>
        private int _closingdate;
        private int _collectionday;
        /// <summary>
        /// Deletion flag: setting it changes only this field, and nothing in the class removes or
        /// hides the object.
        /// </summary>
        private bool _isdeleted;
        private DateTime _adddate;
        public int Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 公司名称
        /// </summary>
        public string Name
        {
            set { _name = value; }
            get { return _name; }
        }
        /// <summary>
        /// 网址
        /// </summary>
        public string Url
        {
            set { _url = value; }
            get { return _url; }
        }
        /// <summary>
        /// 联系方式-电话1
        /// </summary>
        public string Tel
        {
            set { _tel = value; }
            get { return _tel; }
        }
        /// <summary>
        /// logo
        /// </summary>
        public string Logo
        {
            set { _logo = value; }
            get { return _logo; }
        }
        /// <summary>
        /// 密码
        /// </summary>
        public string Pwd
        {
            set { _pwd = value; }
            get { return _pwd; }
        }
        /// <summary>
        /// 备案号
        /// </summary>
        public string BeiAn
        {
            set { _beian = value; }
            get { return _beian; }
        }
        /// <summary>
        /// 联系方式-传真
        /// </summary>
        public string Fax
        {
            set { _fax = value; }
            get { return _fax; }
        }
        /// <summary>
        /// 联系方式-Email
        /// </summary>
        public string Email
        {
            set { _email = value; }
            get { return _email; }
        }
        /// <summary>
        /// 联系方式-地址
        /// </summary>
        public string Address
        {
            set { _address = value; }
            get { return _address; }
        }
        /// <summary>
        /// 联系方式-邮编
        /// </summary>
        public string Zip
        {
            set { _zip = value; }
            get { return _zip; }
        }
        public string Contact
        {
            set { _contact = value; }
            get { return _contact; }
        }
        /// <summary>
        /// 展示配置开关 0关1开
        /// </summary>
        public int bill
        {
            // The property is spelled in lowercase as bill, so code that binds or maps by property
            // name must use that exact spelling.
            set { _bill = value; }
            get { return _bill; }
        }
        /// <summary>
        /// 月统计购车 开始结束日期
        /// </summary>
        public int ClosingDate
        {
            set { _closingdate = value; }
            get { return _closingdate; }
        }
        /// <summary>
        /// 月统计返车 开始结束日期
        /// </summary>
        public int CollectionDay
        {
            set { _collectionday = value; }
            get { return _collectionday; }
        }
        /// <summary>
        /// IsDeleted
        /// </summary>
        public bool IsDeleted
        {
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
