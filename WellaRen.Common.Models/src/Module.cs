/*
 * Holds one module record with references to related modules, operations and roles; the
 * constructor starts all three collections empty, so items can be added straight away without
 * creating the collections first.
 */
using System;
using System.Collections.Generic;

namespace WellaRen.Common.Models
{
    public partial class Module
    {
        public Module()
        {
            this.Module1 = new HashSet<Module>();
            this.Operation = new HashSet<Operation>();
            this.Role = new HashSet<Role>();
        }
    
        public int Id { get; set; }
        /// <summary>
        /// ParentId may be null, so a module need not carry a parent value.
        /// </summary>
        public Nullable<int> ParentId { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public string Icon { get; set; }
        /// <summary>
        /// Sort is a string, so ordinal ordering puts "10" before "9".
        /// </summary>
        public string Sort { get; set; }
        public bool IsDeleted { get; set; }
        public System.DateTime AddDate { get; set; }
    
        public virtual ICollection<Module> Module1 { get; set; }
        public virtual Module Module2 { get; set; }
        public virtual ICollection<Operation> Operation { get; set; }
        public virtual ICollection<Role> Role { get; set; }
    }
}
