/*
 * Records a user's star rate for a project along with a project status. Both are nullable
 * integers, and no range is checked here.
 */
using System;

namespace WellaRen.Common.Models
{
    public partial class ProjectStar
    {
        public int Id { get; set; }
        public Nullable<int> UserId { get; set; }
        public Nullable<int> ProjectId { get; set; }
        public Nullable<int> ProjectStatus { get; set; }
        public Nullable<int> ProjectStarRate { get; set; }
        public Nullable<System.DateTime> AddTime { get; set; }
    }
}
