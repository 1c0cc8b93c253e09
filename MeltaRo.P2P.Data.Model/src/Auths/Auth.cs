/*
 * Maps a third-party login provider, holding its name, URL, the app id and secret the provider
 * issued, an icon and an enabled flag. Each provider owns the AuthLogin rows made through it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Auths
{
    /// <summary>
    /// 第三方登录-第三方列表
    /// </summary>
    [Table("Auth")]
    public class Auth :EntityBase<int>
    {
        public Auth()
        {
            // AuthLogin starts as an empty list so logins can be attached to a new provider
            // without a null check.
            this.AuthLogin = new List<AuthLogin>();
        }

        /// <summary>
        /// 第三方名称
        /// </summary>
        [Required]
        [StringLength(30)]
        public string Name { get; set; }


        /// <summary>
        /// 链接
        /// </summary>
        [Required]
        [StringLength(200)]
        public string Url { get; set; }

        /// <summary>
        /// 第三方分配的应用id
        /// </summary>
        [Required]
        [StringLength(50)]
        public string AppId { get; set; }

        /// <summary>
        /// 第三方分配的应用密匙
        /// </summary>
        [Required]
        [StringLength(50)]
        public string AppSecret { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        [StringLength(100)]
        public string Icon { get; set; }


        /// <summary>
        /// 是否启用
        /// </summary>
        [Required]
        public bool IsEnbale { get; set; }


        /// <summary>
        /// AuthLogin rows point back here through their AuthId foreign key.
        /// </summary>
        public virtual ICollection<AuthLogin> AuthLogin { get; set; }

    }
}
