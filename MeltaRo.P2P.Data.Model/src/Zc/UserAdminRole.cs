using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Zc
{
    /// <summary>
    /// 管理员角色（与会员站共用 UserAdminRole 表）
    /// </summary>
    [Table("UserAdminRole")]
    public class UserAdminRole
    {
        [Key]
        public int Id { get; set; }

        public int? UserId { get; set; }

        public string RoleId { get; set; }

        public DateTime? AddTime { get; set; }

        public string UserName { get; set; }

        public string RoleName { get; set; }
    }
}
