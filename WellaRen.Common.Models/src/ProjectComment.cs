/*
 * Represents a comment on a project, with sender and receiver user ids, text, a status and a
 * nullable CommentReferenceId. Navigation properties link it to other ProjectComment objects of
 * its own type and to two Users objects.
 */
using System;
using System.Collections.Generic;

namespace WellaRen.Common.Models
{
    public partial class ProjectComment
    {
        public ProjectComment()
        {
            // Starting ProjectComment1 as an empty set lets code add items to a new comment
            // without a null check.
            this.ProjectComment1 = new HashSet<ProjectComment>();
        }

        public int Id { get; set; }
        public Nullable<int> FromUserId { get; set; }
        public Nullable<int> ProjectId { get; set; }
        public Nullable<System.DateTime> CommentTime { get; set; }
        public string CommentContent { get; set; }
        public Nullable<int> CommentReferenceId { get; set; }
        public Nullable<int> ToUserId { get; set; }
        public Nullable<int> status { get; set; }
        public Nullable<System.DateTime> AddTime { get; set; }
        public string ProjectName { get; set; }
        public string FromUser { get; set; }
    
        public virtual ICollection<ProjectComment> ProjectComment1 { get; set; }
        public virtual ProjectComment ProjectComment2 { get; set; }
        public virtual Users Users { get; set; }
        public virtual Users Users1 { get; set; }
    }
}
