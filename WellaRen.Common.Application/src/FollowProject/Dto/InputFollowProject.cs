using System;

namespace WellaRen.Common.Application.FollowProject.Dto
{
    /// <summary>
    /// Input shape for Models.FollowProject, copied to and from it by property name.
    /// </summary>
    public class InputFollowProject
    {
        public int Id { get; set; }
        public int? UserId { get; set; }
        public int? ProjectId { get; set; }
    }
}
