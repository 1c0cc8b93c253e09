using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Zc
{
    /// <summary>
    /// 角色权限（与会员站共用 ZCRolePower 表）
    /// </summary>
    [Table("ZCRolePower")]
    public class ZCRolePower
    {
        [Key]
        public int Id { get; set; }

        public string RoleId { get; set; }

        public string RoleName { get; set; }

        public string PowerId { get; set; }

        public string PowerName { get; set; }

        public DateTime? AddTime { get; set; }
    }
}
