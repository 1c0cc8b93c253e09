using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Zc
{
    /// <summary>
    /// 权限（与会员站共用 ZCPower 表）
    /// </summary>
    [Table("ZCPower")]
    public class ZCPower
    {
        [Key]
        public int Id { get; set; }

        public string PowerName { get; set; }

        public string PowerUrl { get; set; }

        public string PowerController { get; set; }

        public string PowerAction { get; set; }

        public DateTime? AddTime { get; set; }
    }
}
