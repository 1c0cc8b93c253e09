using System;

namespace WellaRen.Common.Models
{
    /// <summary>
    /// cm_AuthLogins_Ouath登录表实体，系统生成
    /// </summary>
    public class AuthLogins
    {
        /// <summary>
        /// 获取或设置Id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 获取或设置昵称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 获取或设置头像
        /// </summary>
        public string Photo { get; set; }

        /// <summary>
        /// 获取或设置OpenId
        /// </summary>
        public string OpenId { get; set; }

        /// <summary>
        /// 获取或设置IsEnbale
        /// </summary>
        public bool IsEnbale { get; set; }

        /// <summary>
        /// 获取或设置登录名
        /// </summary>
        public string AuthName { get; set; }

        /// <summary>
        /// 获取或设置登录类型
        /// </summary>
        public int AuthId { get; set; }

        /// <summary>
        /// 获取或设置Use_Id
        /// </summary>
        public int Use_Id { get; set; }

        /// <summary>
        /// 获取或设置IsDeleted
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// 获取或设置AddDate
        /// </summary>
        public System.DateTime AddDate { get; set; }


        /// <summary>
        /// AuthId matches Entity Framework's naming convention for this navigation's key. Virtual
        /// allows the Auth row to be lazy-loaded.
        /// </summary>
        public virtual Auth Auth { get; set; }

        /// <summary>
        /// Virtual so Entity Framework can lazy-load the linked Users entity on first access.
        /// </summary>
        public virtual Users Users { get; set; }
    }
}
