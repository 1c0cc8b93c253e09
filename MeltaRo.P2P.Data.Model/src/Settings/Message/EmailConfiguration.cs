/*
 * Maps the EmailConfiguration table with its own Key attribute on Id instead of EntityBase.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Settings.Message
{
    /// <summary>
    /// 邮件配置（与会员站共用 EmailConfiguration 表）
    /// </summary>
    [Table("EmailConfiguration")]
    public class EmailConfiguration
    {
        [Key]
        public int Id { get; set; }

        public string SMTPService { get; set; }

        /// <summary>
        /// The port is stored as text, so code that opens an SMTP connection must parse it to a
        /// number first.
        /// </summary>
        public string SMTPPort { get; set; }

        public string EmailNikeName { get; set; }

        public string EmailAccount { get; set; }

        public string EmailPassWord { get; set; }

        public DateTime? AddTime { get; set; }
    }
}
