/*
 * Holds one navigation entry with a name, url, icon and integer sort order; the constructor starts
 * Navigation1 empty, and Navigation2 holds a single Navigation reference.
 */
using System;
using System.Collections.Generic;

namespace WellaRen.Common.Models
{
    public partial class Navigation
    {
        public Navigation()
        {
            this.Navigation1 = new HashSet<Navigation>();
        }

        public int Id { get; set; }
        public Nullable<int> ParentId { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// Sort is an int here, so 9 orders before 10 numerically.
        /// </summary>
        public int Sort { get; set; }
        public string Icon { get; set; }
        public bool IsDeleted { get; set; }
        public System.DateTime AddDate { get; set; }
    
        public virtual ICollection<Navigation> Navigation1 { get; set; }
        public virtual Navigation Navigation2 { get; set; }
    }
}
