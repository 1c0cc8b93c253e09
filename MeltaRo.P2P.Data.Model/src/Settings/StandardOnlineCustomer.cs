/*
 * Maps the StandardOnlineCustomer table with its own Key attribute on Id. IsEnable is bool?, so a
 * test for true skips rows where it is null as well as rows where it is false.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Settings
{
    /// <summary>
    /// 在线客服（与会员站共用 StandardOnlineCustomer 表）
    /// </summary>
    [Table("StandardOnlineCustomer")]
    public class StandardOnlineCustomer
    {
        [Key]
        public int Id { get; set; }

        public string OnlineName { get; set; }

        public string OnlineContent { get; set; }

        public bool? IsEnable { get; set; }

        public DateTime? AddTime { get; set; }
    }
}
