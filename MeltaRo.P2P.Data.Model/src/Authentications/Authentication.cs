/*
 * Maps a kind of verification that can be enabled or disabled. It has three icons for the
 * verified, unverified and disabled states, a display order, the id of the adding user, and a fee
 * amount with a flag saying whether that fee is charged.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Authentications
{
    /// <summary>
    /// 认证表
    /// </summary>
    [Table("Authentication")]
    public class Authentication : EntityBase<int>
    {
        public Authentication()
        {
            // A new record starts enabled and with no fee charged. AuthenticationMonery gets no
            // value here, so it starts at the decimal default of 0.
            IsAuthenticationMoney = false;
            IsEnable = true;
        }

        /// <summary>
        /// 名称
        /// </summary>
       [Required]
       [StringLength(50)]
        public string  Name { get; set; }


        /// <summary>
        /// 认证图标
        /// </summary>
        [Required]
        [StringLength(100)]
        public string AuthenticationIcon { get; set; }
 

        /// <summary>
        /// 无认证图标
        /// </summary>
        [Required]
        [StringLength(100)]
        public  string NoAuThenticationIcon { get; set; }


        /// <summary>
        /// 禁用的认证图标
        /// </summary>
        [Required]
        [StringLength(100)]
        public string DisEnableIcon { get; set; }


        /// <summary>
        /// 是否启用
        /// </summary>
        [Required]
        public bool IsEnable { get; set; }

        /// <summary>
        /// 添加人ID
        /// </summary>
        [Required]
        public int AddUser { get; set; }


        /// <summary>
        /// 排序
        /// </summary>
        [Required]
        public int Sort { get; set; }



        /// <summary>
        /// 缴纳费用
        /// </summary>
        [Required]
        public decimal AuthenticationMonery { get; set; }

        /// <summary>
        /// 是否缴纳费用
        /// </summary>
        [Required]
        public bool IsAuthenticationMoney { get; set; }
    }
}
