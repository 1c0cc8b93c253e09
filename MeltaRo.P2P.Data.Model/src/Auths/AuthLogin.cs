/*
 * Maps one link between a third-party account and a local user. It keeps the provider's OpenId,
 * the user's name and photo from that provider, the provider through AuthId and the local user
 * through Use_Id. Its Guid key is created in the constructor.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.MyEnum;
using MeltaRo.P2P.Data.Model.User;

namespace MeltaRo.P2P.Data.Model.Auths
{
    /// <summary>
    /// 第三方登录-登陆表
    /// </summary>
    public class AuthLogin :EntityBase<Guid>
    {
        public AuthLogin()
        {
            base.Id = CombHelper.NewComb();
            // Sex starts as UnKnow, so a login whose sex is never set is saved with that value.
            Sex = SexEnum.UnKnow;
        }

        /// <summary>
        /// 第三方的用户名
        /// </summary>
        [StringLength(30)]
        public string Name { get; set; }

        public SexEnum Sex { get; set; }


        /// <summary>
        /// 第三方登录的头像
        /// </summary>
        [StringLength(200)]
        public string Photo { get; set; }


        /// <summary>
        /// 第三方用户的标识码
        /// </summary>
        [Required]
        [StringLength(64)]
        public string OpenId { get; set; }

        /// <summary>
        /// 授权是否成功
        /// </summary>
        [Required]
        public bool IsEnbale { get; set; }

        /// <summary>
        /// 第三方操作名称
        /// </summary>
        [Required]
        [StringLength(30)]
        public string AuthName { get; set; }

        /// <summary>
        /// 第三方操作名称Id
        /// </summary>
        [Required]
        public int AuthId { get; set; }

        /// <summary>
        /// 数据库用户Id
        /// </summary>
        [Required]
        public int Use_Id { get; set; }



        /// <summary>
        /// AuthName is kept as text beside AuthId, so it is not updated when the provider's Name
        /// changes.
        /// </summary>
        [ForeignKey("AuthId")]
        public virtual Auth Auth { get; set; }


        /// <summary>
        /// Use_Id is a non-nullable int, so each login row must name a local user.
        /// </summary>
        [ForeignKey("Use_Id")]
        public virtual Users Users { get; set; }
        
    }
}
