using System;
using System.Collections.Generic;

namespace WellaRen.Common.Models
{
    /// <summary>
    /// cm_Admins_系统用户实体，系统生成
    /// </summary>
    public class Admins
    {
        public Admins()
        {
            // Created here so Role is never null on a new instance, and roles can be added before
            // the admin is saved.
            this.Role = new HashSet<Role>();
        }

        /// <summary>
        /// 获取或设置Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 获取或设置Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 获取或设置RealName
        /// </summary>
        public string RealName { get; set; }

        /// <summary>
        /// 获取或设置Password
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 获取或设置Email
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// 获取或设置Mobile
        /// </summary>
        public string Mobile { get; set; }

        /// <summary>
        /// 获取或设置Tel
        /// </summary>
        public string Tel { get; set; }

        /// <summary>
        /// 获取或设置Sign
        /// </summary>
        public string Sign { get; set; }

        /// <summary>
        /// 获取或设置Status
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 获取或设置IsDeleted
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// 获取或设置AddDate
        /// </summary>
        public System.DateTime AddDate { get; set; }

        /// <summary>
        /// 获取或设置UserRole
        /// </summary>
        public string UserRole { get; set; }

        /// <summary>
        /// Kept apart from the UserRole string. Changing this collection does not update UserRole,
        /// nor the reverse. It is virtual so Entity Framework can lazy-load the roles.
        /// </summary>
        public virtual ICollection<Role> Role { get; set; }
    }
}
