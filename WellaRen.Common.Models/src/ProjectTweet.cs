/*
 * Holds one message from one user to another, with both ids and names, the text, send time and a
 * nullable read flag.
 */
using System;

namespace WellaRen.Common.Models
{
    public partial class ProjectTweet
    {
        public int Id { get; set; }
        public Nullable<int> FromUserId { get; set; }
        public Nullable<int> ToUserId { get; set; }
        public Nullable<bool> IsRead { get; set; }
        public Nullable<System.DateTime> SendTime { get; set; }
        public string SendContent { get; set; }
        /// <summary>
        /// The names are stored beside the ids, and nothing here keeps them in step.
        /// </summary>
        public string FromUserName { get; set; }
        public string ToUserName { get; set; }
        public Nullable<System.DateTime> AddTime { get; set; }
    }
}
