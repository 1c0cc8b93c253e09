using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Zc
{
    /// <summary>
    /// 行业分类（与会员站共用 ZCIndustry 表）
    /// </summary>
    [Table("ZCIndustry")]
    public class ZCIndustry
    {
        [Key]
        public int Id { get; set; }

        public string IndustryTypeName { get; set; }

        public int? FatherId { get; set; }

        public DateTime? AddTime { get; set; }
    }
}
