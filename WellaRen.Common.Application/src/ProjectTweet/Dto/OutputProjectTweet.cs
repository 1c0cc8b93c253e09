using System;

namespace WellaRen.Common.Application.ProjectTweet.Dto
{
    /// <summary>
    /// Output shape for Models.ProjectTweet, copied to and from it by property name.
    /// </summary>
    public class OutputProjectTweet
    {
        public int Id { get; set; }
        public int? FromUserId { get; set; }
        public int? ToUserId { get; set; }
        public bool? IsRead { get; set; }
        public DateTime? SendTime { get; set; }
        public string SendContent { get; set; }
        public string FromUserName { get; set; }
        public string ToUserName { get; set; }
        public DateTime? AddTime { get; set; }
    }
}
