/*
 * Maps UserRedPacket rows to objects keyed through EntityBase<int>, holding a user, optional
 * project links, amounts, a validity time and optional time stamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.User
{
    /// <summary>
    /// 会员红包（与会员站共用 UserRedPacket 表）
    /// </summary>
    [Table("UserRedPacket")]
    public class UserRedPacket : EntityBase<int>
    {
        /// <summary>
        /// UsersId is required, while ProjectsId and BookProjectId are nullable, so a row can have
        /// no project link.
        /// </summary>
        public int UsersId { get; set; }

        public int? ProjectsId { get; set; }

        public int? BookProjectId { get; set; }

        /// <summary>
        /// Money and MinInvestmentMoney are independent decimals; nothing here compares them.
        /// </summary>
        public decimal Money { get; set; }

        public decimal MinInvestmentMoney { get; set; }

        public DateTime ValidTime { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Activate and HoursOfUse are nullable DateTime columns, unlike ValidTime, which must
        /// always hold a value.
        /// </summary>
        public DateTime? Activate { get; set; }

        public DateTime? HoursOfUse { get; set; }

        public int Type { get; set; }
    }
}
