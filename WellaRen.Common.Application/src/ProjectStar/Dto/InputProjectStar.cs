using System;

namespace WellaRen.Common.Application.ProjectStar.Dto
{
    /// <summary>
    /// Input shape for Models.ProjectStar, copied to and from it by property name.
    /// </summary>
    public class InputProjectStar
    {
        public int Id { get; set; }
        public int? UserId { get; set; }
        public int? ProjectId { get; set; }
        public int? ProjectStatus { get; set; }
        public int? ProjectStarRate { get; set; }
        public DateTime? AddTime { get; set; }
    }
}
