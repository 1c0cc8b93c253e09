using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Zc
{
    /// <summary>
    /// 退出机制（与会员站共用 QuitOut 表）
    /// </summary>
    [Table("QuitOut")]
    public class QuitOut
    {
        [Key]
        public int Id { get; set; }

        public int? UserId { get; set; }

        public int? ProjectId { get; set; }

        public string ShareTransfer { get; set; }

        public string ShareRepurchase { get; set; }

        public DateTime? AddTime { get; set; }
    }
}
