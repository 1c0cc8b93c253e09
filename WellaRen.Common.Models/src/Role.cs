/*
 * Describes a role with name, sort order, icon and deletion flag, linked to sets of Module,
 * Operation and Admins objects.
 */
using System;
using System.Collections.Generic;

namespace WellaRen.Common.Models
{
    public partial class Role
    {
        /// <summary>
        /// Each collection starts empty, so members can be added to a new role without null checks.
        /// </summary>
        public Role()
        {
            this.Module = new HashSet<Module>();
            this.Operation = new HashSet<Operation>();
            this.Admins = new HashSet<Admins>();
        }
    
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// AddUser and AddDate are not nullable, so unless set they hold 0 and DateTime.MinValue.
        /// </summary>
        public int AddUser { get; set; }
        public int Sort { get; set; }
        public string Icon { get; set; }
        public bool IsDeleted { get; set; }
        public System.DateTime AddDate { get; set; }
    
        public virtual ICollection<Module> Module { get; set; }
        public virtual ICollection<Operation> Operation { get; set; }
        public virtual ICollection<Admins> Admins { get; set; }
    }
}
