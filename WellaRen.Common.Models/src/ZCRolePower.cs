using System;

namespace WellaRen.Common.Models
{
    /// <summary>
    /// 角色权限. PowerId and RoleId are text: PowerId holds a comma-separated list such as "1,3,7".
    /// </summary>
    public partial class ZCRolePower
    {
        public int Id { get; set; }
        public string RoleId { get; set; }
        public string RoleName { get; set; }
        public string PowerId { get; set; }
        public string PowerName { get; set; }
        public Nullable<System.DateTime> AddTime { get; set; }
    }
}
