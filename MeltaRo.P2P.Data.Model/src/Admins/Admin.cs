/*
 * Maps an administrator account to a database row, with length and required limits on its text
 * fields and links to the admin's roles and to the operation log entries that point back at it.
 * The status enum is exposed through Status but stored through StatusNum, so the two properties
 * read and write one column value.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Admins
{
    /// <summary>
    /// 管理员表
    /// </summary>
    public class Admin : EntityBase<int>
    {
        public Admin()
        {
            // Roles starts as an empty list so roles can be added to a new admin without a null
            // check; OperationLogs gets no such start and stays null until assigned or loaded.
            Roles = new List<Role>();
        }

        /// <summary>
        /// 管理员名称
        /// </summary>
        [Required]
        [StringLength(30)]
        public string Name { get; set; }

        /// <summary>
        /// 管理员真实姓名
        /// </summary>
        [Required]
        [StringLength(30, ErrorMessage = "输入的用户真实不能大于30个字符")]
        public string RealName { get; set; }

        /// <summary>
        /// 管理员密码
        /// </summary>
        [Required]
        [StringLength(32, MinimumLength = 32, ErrorMessage = "密码为MD5 32位加密，长度应为32位")]
        public string Password { get; set; }

        /// <summary>
        /// 管理员邮箱
        /// </summary>
        [Required]
        [StringLength(30)]
        public string Email { get; set; }

        /// <summary>
        /// 管理员手机号码
        /// </summary>
        [Required]
        [StringLength(15)]
        public string Mobile { get; set; }

        /// <summary>
        /// 管理员座机号码
        /// </summary>
        [StringLength(20)]
        public string Tel { get; set; }

        /// <summary>
        /// 用户签名
        /// </summary>
        [StringLength(64)]
        public string Sign { get; set; }

        /// <summary>
        /// 状态枚举
        /// </summary>
        public Common.MyEnum.AdminStatusEnum Status {
            // The getter casts the stored integer back to the enum, so an integer that no member
            // defines still comes back as an enum value.
            get { return (Common.MyEnum.AdminStatusEnum) StatusNum; }
            set { StatusNum= (int)value; }
        }

        /// <summary>
        /// StatusNum is the property mapped to the column named Status, and Status is only a typed
        /// view over it.
        /// </summary>
        [Column("Status")]
        [Required]
        public int StatusNum { get; set; }

        public virtual ICollection<Role> Roles { get; set; }

            
        public virtual ICollection<Data.Model.Admins.OperationLog> OperationLogs { get; set; }
    }
}
