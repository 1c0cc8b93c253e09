/*
 * Maps Users rows to objects keyed through EntityBase<int>. Each row holds profile and identity
 * fields, several money and credit totals, password strings, referral and registration data, and
 * review details. Sex and Status are stored as int columns under different property names. Status
 * also has an unmapped enum property that reads and writes the same int, so the two always agree.
 * Nothing in the class computes or checks one value from another, so keeping the totals consistent
 * is left to the code that changes them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.MyEnum;

namespace MeltaRo.P2P.Data.Model.User
{
    /// <summary>
    /// 会员（与会员站共用 Users 表）
    /// </summary>
    [Table("Users")]
    public class Users : EntityBase<int>
    {
        public string Name { get; set; }

        public string RealName { get; set; }

        public string Tel { get; set; }

        public string Mobile { get; set; }

        /// <summary>
        /// [Column("Sex")] binds SexNum to the Sex column; unlike Status, no enum view is declared
        /// for it.
        /// </summary>
        [Column("Sex")]
        public int SexNum { get; set; }

        public string Email { get; set; }

        public string Photo { get; set; }

        public int Age { get; set; }

        /// <summary>
        /// IsEmail, IsMobile and IsRealName are non-nullable bools, so every row must store true or
        /// false.
        /// </summary>
        public bool IsEmail { get; set; }

        public bool IsMobile { get; set; }

        public bool IsRealName { get; set; }

        public string IDType { get; set; }

        public string IDNum { get; set; }

        public string IDImg { get; set; }

        public string IDImgReverse { get; set; }

        public string Hail { get; set; }

        public string RegisteredResidence { get; set; }

        public string Address { get; set; }

        /// <summary>
        /// The money columns from TotalMoney to SitePayMoney are independent decimals; this class
        /// neither derives TotalMoney from the others nor checks that they add up.
        /// </summary>
        public decimal TotalMoney { get; set; }

        public decimal AvailableMoney { get; set; }

        public decimal TestMoney { get; set; }

        public decimal FrozenMoney { get; set; }

        public decimal Interest { get; set; }

        public decimal Income { get; set; }

        public decimal RegisterAward { get; set; }

        public decimal InvestAward { get; set; }

        public int Credit { get; set; }

        /// <summary>
        /// Quota and QuotaLeft are separate columns; nothing here keeps QuotaLeft at or below
        /// Quota.
        /// </summary>
        public decimal Quota { get; set; }

        public decimal QuotaLeft { get; set; }

        public decimal LoanMoney { get; set; }

        public decimal RepaymentMoney { get; set; }

        public decimal NoRepaymentMoney { get; set; }

        public decimal SitePayMoney { get; set; }

        public int UserLeavl { get; set; }

        /// <summary>
        /// The three password columns are plain strings; the class applies no transformation to
        /// them.
        /// </summary>
        public string Password { get; set; }

        public string TakeMoneyPassword { get; set; }

        public string PayPassword { get; set; }

        /// <summary>
        /// [Column("Status")] binds StatusNum to the Status column, leaving the name Status free
        /// for the enum view below.
        /// </summary>
        [Column("Status")]
        public int StatusNum { get; set; }

        public int UpExtendUserId { get; set; }

        public string RegIp { get; set; }

        public int UType { get; set; }

        /// <summary>
        /// UserLevel_Id is a nullable int with no navigation property, so a user may have no level
        /// row.
        /// </summary>
        public int? UserLevel_Id { get; set; }

        public string NickName { get; set; }

        public int? UserPoint { get; set; }

        public bool? IsPay { get; set; }

        public int? CompanyOrSingle { get; set; }

        public string CompanyName { get; set; }

        public string GainAdress { get; set; }

        public string GainTel { get; set; }

        public string GainCode { get; set; }

        public string PeopleIntroduce { get; set; }

        /// <summary>
        /// RegTime is a string, not a DateTime, so sorting or comparing it follows text order
        /// rather than time order.
        /// </summary>
        public string RegTime { get; set; }

        public string InvitationCode { get; set; }

        public int? RegPlatform { get; set; }

        public DateTime? CheckTime { get; set; }

        public int? CheckPeople { get; set; }

        public string Source { get; set; }

        /// <summary>
        /// 状态：StatusNum 的枚举视图，不映射到列
        /// </summary>
        [NotMapped]
        public UserStatusEnum Status
        {
            // The cast has no range check, so a stored 7 reads as (UserStatusEnum)7 whether or not
            // such a member exists; SQL queries have to filter on StatusNum, because Status has no
            // column.
            get { return (UserStatusEnum)StatusNum; }
            set { StatusNum = (int)value; }
        }
    }
}
