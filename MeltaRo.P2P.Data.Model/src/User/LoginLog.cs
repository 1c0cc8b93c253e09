/*
 * Maps LoginLog rows to objects keyed by a Guid from EntityBase<Guid>, which the constructor
 * assigns from CombHelper.NewComb so that each new entry has a key before saving.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.User
{
    /// <summary>
    /// 会员登录日志（与会员站共用 LoginLog 表）
    /// </summary>
    [Table("LoginLog")]
    public class LoginLog : EntityBase<Guid>
    {
        public LoginLog()
        {
            Id = CombHelper.NewComb();
        }

        /// <summary>
        /// Use_Id, Users_Id and Users_Id1 are three separate columns; the class does not relate
        /// them to each other, and only Users_Id1 may be null.
        /// </summary>
        public int Use_Id { get; set; }

        public string Ip { get; set; }

        public string Account { get; set; }

        /// <summary>
        /// ReturnResult and Type are bare ints with no enum view declared here.
        /// </summary>
        public int ReturnResult { get; set; }

        public int Type { get; set; }

        public int Users_Id { get; set; }

        public string Description { get; set; }

        public int? Users_Id1 { get; set; }
    }
}
