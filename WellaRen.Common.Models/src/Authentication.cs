using System;

namespace WellaRen.Common.Models
{
    /// <summary>
    /// cm_Authentication_推广类型实体，系统生成
    /// </summary>
    public class Authentication
    {
        /// <summary>
        /// 获取或设置Id
        /// </summary>
        public int Id
        {
            get;
            set;
        }
        /// <summary>
        /// 获取或设置Name
        /// </summary>
        public string Name
        {
            get;
            set;
        }
        /// <summary>
        /// 获取或设置AuthenticationIcon
        /// </summary>
        public string AuthenticationIcon
        {
            get;
            set;
        }
        /// <summary>
        /// 获取或设置NoAuThenticationIcon
        /// </summary>
        public string NoAuThenticationIcon
        {
            get;
            set;
        }
        /// <summary>
        /// 获取或设置DisEnableIcon
        /// </summary>
        public string DisEnableIcon
        {
            get;
            set;
        }
        /// <summary>
        /// 获取或设置IsEnable
        /// </summary>
        public bool IsEnable
        {
            get;
            set;
        }
        /// <summary>
        /// 获取或设置AddUser
        /// </summary>
        public int AddUser
        {
            // Plain int, so an unset value is 0 rather than null.
            get;
            set;
        }
        /// <summary>
        /// 获取或设置Sort
        /// </summary>
        public int Sort
        {
            // Non-nullable. Entries never given a Sort all share 0, so this field alone does not
            // fix their order among themselves.
            get;
            set;
        }
        /// <summary>
        /// 获取或设置AuthenticationMonery
        /// </summary>
        public decimal AuthenticationMonery
        {
            // Stored as decimal, so base-10 amounts such as 0.10 stay exact through arithmetic.
            get;
            set;
        }
        /// <summary>
        /// 获取或设置IsAuthenticationMoney
        /// </summary>
        public bool IsAuthenticationMoney
        {
            get;
            set;
        }
        /// <summary>
        /// 获取或设置IsDeleted
        /// </summary>
        public bool IsDeleted
        {
            get;
            set;
        }
        /// <summary>
        /// 获取或设置AddDate
        /// </summary>
        public DateTime AddDate
        {
            // Non-nullable. If never set, it holds DateTime.MinValue.
            get;
            set;
        }
    }
}
