/*
 * Maps the SMSConfiguration table. EnterpriseId, Account, PassWord and Interface are strings that
 * line up with the enterpriseId, account, password and url parameters of SMS.CommonSmsSend.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Settings.Message
{
    /// <summary>
    /// 短信配置（与会员站共用 SMSConfiguration 表）
    /// </summary>
    [Table("SMSConfiguration")]
    public class SMSConfiguration
    {
        [Key]
        public int Id { get; set; }

        public string EnterpriseId { get; set; }

        public string Account { get; set; }

        public string PassWord { get; set; }

        public string Interface { get; set; }

        public string extend1 { get; set; }

        public string extend2 { get; set; }

        public DateTime? AddTime { get; set; }
    }
}
