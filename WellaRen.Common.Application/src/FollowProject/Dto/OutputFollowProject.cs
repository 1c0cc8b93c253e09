using System;

namespace WellaRen.Common.Application.FollowProject.Dto
{
    /// <summary>
    /// Output shape for Models.FollowProject, copied to and from it by property name.
    /// </summary>
    public class OutputFollowProject
    {
        public int Id { get; set; }
        public int? UserId { get; set; }
        public int? ProjectId { get; set; }
    }
}
