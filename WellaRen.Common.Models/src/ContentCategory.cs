/*
 * Category record that can point at other rows of its own type through a nullable ParentId and two
 * navigation properties, so categories can be arranged as a tree with a sort order, status,
 * terminal code and deletion flag.
 */
using System;
using System.Collections.Generic;

namespace WellaRen.Common.Models
{
    public partial class ContentCategory
    {
        public ContentCategory()
        {
            // The collection starts empty, so code can add to ContentCategory1 on a new object
            // without a null check.
            this.ContentCategory1 = new HashSet<ContentCategory>();
        }

        public int Id { get; set; }
        public Nullable<int> ParentId { get; set; }
        public string Title { get; set; }
        public string Icon { get; set; }
        public int Sort { get; set; }
        public int Status { get; set; }
        public int Terminal { get; set; }
        public bool IsDeleted { get; set; }
        public System.DateTime AddDate { get; set; }
    
        public virtual ICollection<ContentCategory> ContentCategory1 { get; set; }
        public virtual ContentCategory ContentCategory2 { get; set; }
    }
}
