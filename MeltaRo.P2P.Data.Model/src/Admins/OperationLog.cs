/*
 * Maps one record of an administrator action. The record holds who acted, by admin id and by
 * copies of the login name, real name and role name, plus the kind of action, a description and
 * the IP address. Category is an enum view over the integer CategoryNum, which holds the stored
 * value, and the row links to its admin through OperationUser.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.MyEnum;

namespace MeltaRo.P2P.Data.Model.Admins
{
    /// <summary>
    /// 管理员操作记录表
    /// </summary>
    [Table("OperationLog")]
    [Description("后台操作表")]
    public class OperationLog : EntityBase<Guid>
    {
        public OperationLog()
        {
            // The Guid key is set from CombHelper.NewComb when the entry is built, so it exists
            // before saving.
            base.Id = CombHelper.NewComb();
        }

        /// <summary>
        /// 操作人员Id
        /// </summary>
        [Required]
        public int OperationUser { get; set; }

        /// <summary>
        /// 操作类型
        /// </summary>
        [Required]
        public OperationLogEnum Category
        {
            get
            {
                // Casting CategoryNum back yields an enum value even for an integer no member
                // defines.
                return (OperationLogEnum) CategoryNum;
            }
            set
            {
                CategoryNum = (int) value;
            }
        }

        [Required]
        public int CategoryNum { get; set; }

        /// <summary>
        ///操作人的登录名 
        /// </summary>
        [StringLength(30)]
        [Required]
        public string UserName { get; set; }


        /// <summary>
        /// 真实姓名
        /// </summary>
        [StringLength(30)]
        [Required]
        public string RealName { get; set; }

        /// <summary>
        /// 角色名字
        /// </summary>
        [StringLength(50)]
        [Required]
        public string RoleName { get; set; }

        /// <summary>
        /// 操作描述
        /// </summary>
        [Required]
        [StringLength(200)]
        public string Description { get; set; }

        /// <summary>
        /// 操作人ip
        /// </summary>
        [Required]
        [StringLength(45)]
        public string Ip { get; set; }


        /// <summary>
        /// Only the id links to the admin; UserName, RealName and RoleName are stored as text in
        /// the row itself, so later changes to the admin do not alter past entries.
        /// </summary>
        [ForeignKey("OperationUser")]
        public virtual Admin Admin { get; set; }

    }
}
