/*
 * Maps OpenShopPlan rows to objects keyed by Id, each holding a user and project id, a shop count,
 * a cycle value, an address, two target times, a first-year gain figure and free-text plans.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Zc
{
    /// <summary>
    /// 开店计划（与会员站共用 OpenShopPlan 表）
    /// </summary>
    [Table("OpenShopPlan")]
    public class OpenShopPlan
    {
        [Key]
        public int Id { get; set; }

        public int? UserId { get; set; }

        public int? ProjectId { get; set; }

        public int? OpenShopCount { get; set; }

        public int? BeginReadyCycle { get; set; }

        public string ShopAdress { get; set; }

        /// <summary>
        /// ShopToBusinessTime and ToDividendTime are both optional, and nothing here checks their
        /// order.
        /// </summary>
        public DateTime? ShopToBusinessTime { get; set; }

        public DateTime? ToDividendTime { get; set; }

        /// <summary>
        /// FirstYearToGain is a nullable decimal stored as given.
        /// </summary>
        public decimal? FirstYearToGain { get; set; }

        public string OtherPlan { get; set; }

        public DateTime? AddTime { get; set; }
    }
}
