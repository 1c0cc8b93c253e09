/*
 * Maps UserPointLog rows to objects keyed by a Guid from EntityBase<Guid>, which the constructor
 * fills from CombHelper.NewComb.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.User
{
    /// <summary>
    /// 积分变动日志（与会员站共用 UserPointLog 表）
    /// </summary>
    [Table("UserPointLog")]
    public class UserPointLog : EntityBase<Guid>
    {
        public UserPointLog()
        {
            Id = CombHelper.NewComb();
        }

        public int UId { get; set; }

        /// <summary>
        /// ChangePoint, BeforePoint and EndPoint are set separately; for example, nothing here
        /// stops 10, 50 and 70 from being stored together.
        /// </summary>
        public int ChangePoint { get; set; }

        public int BeforePoint { get; set; }

        public int EndPoint { get; set; }

        public string Ext { get; set; }

        /// <summary>
        /// RuleType is a bare int with no enum view declared here.
        /// </summary>
        public int RuleType { get; set; }
    }
}
