using System;

namespace WellaRen.Common.Application.ProjectComment.Dto
{
    /// <summary>
    /// Input shape for Models.ProjectComment, copied to and from it by property name.
    /// </summary>
    public class InputProjectComment
    {
        public int Id { get; set; }
        public int? FromUserId { get; set; }
        public int? ProjectId { get; set; }
        public DateTime? CommentTime { get; set; }
        public string CommentContent { get; set; }
        public int? CommentReferenceId { get; set; }
        public int? ToUserId { get; set; }
        public int? status { get; set; }
        public DateTime? AddTime { get; set; }
        public string ProjectName { get; set; }
        public string FromUser { get; set; }
    }
}
