using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Zc
{
    /// <summary>
    /// 项目收益（与会员站共用 ZCProjectYield 表）
    /// </summary>
    [Table("ZCProjectYield")]
    public class ZCProjectYield
    {
        [Key]
        public int Id { get; set; }
    }
}
