/*
 * Pairs a user with a project they follow; either id may be null.
 */
using System;

namespace WellaRen.Common.Models
{
    public partial class FollowProject
    {
        public int Id { get; set; }
        public Nullable<int> UserId { get; set; }
        public Nullable<int> ProjectId { get; set; }
    }
}
