/*
 * Holds one operation record tied to a module through ModuleId and Module, with a Guid key and a
 * set of roles that the constructor starts empty.
 */
using System;
using System.Collections.Generic;

namespace WellaRen.Common.Models
{
    public partial class Operation
    {
        public Operation()
        {
            this.Role = new HashSet<Role>();
        }
    
        public System.Guid Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// ModuleId is a non-nullable int, so every operation carries some module id value.
        /// </summary>
        public int ModuleId { get; set; }
        public string OperationCode { get; set; }
        public int Sort { get; set; }
        public string Icon { get; set; }
        public bool IsDeleted { get; set; }
        public System.DateTime AddDate { get; set; }
    
        public virtual Module Module { get; set; }
        public virtual ICollection<Role> Role { get; set; }
    }
}
