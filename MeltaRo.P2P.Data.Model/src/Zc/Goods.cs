/*
 * Maps Goods rows to objects keyed by Id, each holding name, counts, point price, image,
 * description, add time and a type id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Zc
{
    /// <summary>
    /// 积分商品（与会员站共用 Goods 表）
    /// </summary>
    [Table("Goods")]
    public class Goods
    {
        [Key]
        public int Id { get; set; }

        public string GoodName { get; set; }

        public int? GoodCount { get; set; }

        /// <summary>
        /// GoodRestCount is stored apart from GoodCount; nothing here keeps it between zero and
        /// GoodCount.
        /// </summary>
        public int? GoodRestCount { get; set; }

        public int? GoodPoint { get; set; }

        public string GoodImg { get; set; }

        public string GoodDes { get; set; }

        public DateTime? AddTime { get; set; }

        /// <summary>
        /// GoodType is a nullable int with no navigation property, so it matches a GoodType row's
        /// Id by value only.
        /// </summary>
        public int? GoodType { get; set; }
    }
}
