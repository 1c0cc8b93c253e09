/*
 * Maps GoodType rows to objects keyed by Id, each holding a type name and an optional add time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Zc
{
    /// <summary>
    /// 商品类型（与会员站共用 GoodType 表）
    /// </summary>
    [Table("GoodType")]
    public class GoodType
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// GoodTypeName has no uniqueness or length rule declared here.
        /// </summary>
        public string GoodTypeName { get; set; }

        public DateTime? AddTime { get; set; }
    }
}
