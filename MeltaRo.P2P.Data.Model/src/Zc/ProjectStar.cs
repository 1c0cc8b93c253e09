using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Zc
{
    /// <summary>
    /// 项目评星（与会员站共用 ProjectStar 表）
    /// </summary>
    [Table("ProjectStar")]
    public class ProjectStar
    {
        [Key]
        public int Id { get; set; }

        public int? UserId { get; set; }

        public int? ProjectId { get; set; }

        public int? ProjectStatus { get; set; }

        public int? ProjectStarRate { get; set; }

        public DateTime? AddTime { get; set; }
    }
}
