using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Zc
{
    /// <summary>
    /// 项目评论（与会员站共用 ProjectComment 表）
    /// </summary>
    [Table("ProjectComment")]
    public class ProjectComment
    {
        [Key]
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

        [Column("FromUser")]
        public string FromUserNickName { get; set; }
    }
}
