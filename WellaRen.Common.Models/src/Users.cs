/*
 * Holds one user record: identity, verification flags, money balances, credit and quota figures,
 * password strings and several related collections. The class does not check these values against
 * each other, so any caller that changes one balance field must keep the related fields in step
 * itself. Only the constructor has logic, and it makes sure that every collection starts out
 * non-null. Because the class is partial, members declared elsewhere join this same type.
 */
using System;
using System.Collections.Generic;

namespace WellaRen.Common.Models
{
    public partial class Users 
    {
        /// <summary>
        /// Gives each of the seven collections an empty HashSet, so new instances can be enumerated
        /// or added to at once without a null check. The public setters still let a caller replace
        /// any of them, including with null.
        /// </summary>
        public Users()
        {
            this.AuthLogins = new HashSet<AuthLogins>();
            this.LoginLog = new HashSet<LoginLog>();
            this.MyBankCard = new HashSet<MyBankCard>();
            this.ProjectComment = new HashSet<ProjectComment>();
            // This set has the same element type as ProjectComment but is a separate collection,
            // so the two are never merged.
            this.ProjectComment1 = new HashSet<ProjectComment>();
            this.TChangeAssetsLog = new HashSet<TChangeAssetsLog>();
            this.UserInfo = new HashSet<UserInfo>();
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public string RealName { get; set; }
        public string Tel { get; set; }
        public string Mobile { get; set; }
        public int Sex { get; set; }
        public string Email { get; set; }
        public string Photo { get; set; }
        public int Age { get; set; }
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
        /// Amounts are decimal, so sums of currency values avoid binary floating-point rounding.
        /// Nothing here keeps Total, Available and Frozen consistent with one another.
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
        public decimal Quota { get; set; }
        public decimal QuotaLeft { get; set; }
        public decimal LoanMoney { get; set; }
        public decimal RepaymentMoney { get; set; }
        public decimal NoRepaymentMoney { get; set; }
        public decimal SitePayMoney { get; set; }
        public int UserLeavl { get; set; }
        /// <summary>
        /// These are plain strings with no hashing or checks in this class. Any hashing or
        /// validation must happen wherever they are set.
        /// </summary>
        public string Password { get; set; }
        public string TakeMoneyPassword { get; set; }
        public string PayPassword { get; set; }
        public int Status { get; set; }
        public int UpExtendUserId { get; set; }
        public string RegIp { get; set; }
        public int UType { get; set; }
        public bool IsDeleted { get; set; }
        public System.DateTime AddDate { get; set; }
        /// <summary>
        /// Nullable from here on, so these can hold null, whereas the value properties above
        /// default to 0, false or DateTime.MinValue.
        /// </summary>
        public Nullable<int> UserLevel_Id { get; set; }
        public string NickName { get; set; }
        public Nullable<int> UserPoint { get; set; }
        public Nullable<bool> IsPay { get; set; }
        public Nullable<int> CompanyOrSingle { get; set; }
        public string CompanyName { get; set; }
        public string GainAdress { get; set; }
        public string GainTel { get; set; }
        public string GainCode { get; set; }
        public string PeopleIntroduce { get; set; }
        /// <summary>
        /// RegTime is a string, unlike AddDate, so no date parsing or range check takes place on
        /// it.
        /// </summary>
        public string RegTime { get; set; }
        public string InvitationCode { get; set; }
        public Nullable<int> RegPlatform { get; set; }
        public Nullable<System.DateTime> CheckTime { get; set; }
        public Nullable<int> CheckPeople { get; set; }
        public string Source { get; set; }

        /// <summary>
        /// Being virtual, these collection properties can be overridden by a derived type. Their
        /// HashSet instances come from the constructor.
        /// </summary>
        public virtual ICollection<AuthLogins> AuthLogins { get; set; }
        public virtual ICollection<LoginLog> LoginLog { get; set; }
        public virtual ICollection<MyBankCard> MyBankCard { get; set; }
        public virtual ICollection<ProjectComment> ProjectComment { get; set; }
        public virtual ICollection<ProjectComment> ProjectComment1 { get; set; }
        public virtual ICollection<TChangeAssetsLog> TChangeAssetsLog { get; set; }
        public virtual ICollection<UserInfo> UserInfo { get; set; }
    }
}
