/*
 * Maps ProjectTweet rows to objects keyed by Id, each holding sender and receiver ids and names, a
 * read flag, send time, content and add time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.User
{
    /// <summary>
    /// 项目私信（与会员站共用 ProjectTweet 表）
    /// </summary>
    [Table("ProjectTweet")]
    public class ProjectTweet
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Both user ids are nullable and have no navigation properties, so a row can lack either
        /// end.
        /// </summary>
        public int? FromUserId { get; set; }

        public int? ToUserId { get; set; }

        /// <summary>
        /// IsRead is a nullable bool, so null has to be handled apart from true and false.
        /// </summary>
        public bool? IsRead { get; set; }

        public DateTime? SendTime { get; set; }

        public string SendContent { get; set; }

        public string FromUserName { get; set; }

        public string ToUserName { get; set; }

        public DateTime? AddTime { get; set; }
    }
}
