using System;

namespace WellaRen.Common.Models
{
    /// <summary>
    /// cm_AppHomeImage_app首页图实体，系统生成
    /// </summary>
    public class AppHomeImage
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
        /// 获取或设置标题
        /// </summary>
        public string Title
        {
            get;
            set;
        }
        /// <summary>
        /// 获取或设置内容
        /// </summary>
        public string Content
        {
            get;
            set;
        }
        /// <summary>
        /// 获取或设置Img
        /// </summary>
        public string Img
        {
            get;
            set;
        }
        /// <summary>
        /// 获取或设置链接
        /// </summary>
        public string Url
        {
            get;
            set;
        }
        /// <summary>
        /// 获取或设置IsDeleted
        /// </summary>
        public bool IsDeleted
        {
            // Deletion is recorded as this flag, so queries that should skip deleted images have
            // to test it.
            get;
            set;
        }
        /// <summary>
        /// 获取或设置AddDate
        /// </summary>
        public DateTime AddDate
        {
            // Non-nullable. If never set, it holds DateTime.MinValue rather than null.
            get;
            set;
        }
        /// <summary>
        /// 获取或设置背景颜色
        /// </summary>
        public string BackColor
        {
            get;
            set;
        }
        /// <summary>
        /// 获取或设置放置位置
        /// </summary>
        public int Place
        {
            // Non-nullable int, so an image saved without a position gets Place 0.
            get;
            set;
        }
    }
}
