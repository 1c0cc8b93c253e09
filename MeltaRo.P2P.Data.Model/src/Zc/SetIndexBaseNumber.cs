using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Zc
{
    /// <summary>
    /// 首页基数（与会员站共用 SetIndexBaseNumber 表）
    /// </summary>
    [Table("SetIndexBaseNumber")]
    public class SetIndexBaseNumber
    {
        [Key]
        public int Id { get; set; }

        public int? AllProjectCount { get; set; }

        public int? AllPeopleCount { get; set; }

        public int? AllPreProjectMoney { get; set; }

        public int? AllSuccessProjectMoney { get; set; }

        public DateTime? AddTime { get; set; }
    }
}
