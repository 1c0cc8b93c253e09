/*
 * Returned by UserInfoService.GetUserInfo after the repository's Models.UserInfo is mapped onto
 * it. It has every InputUserInfo property except NickName; the nickname is read through
 * UsersService.GetUserNickName instead.
 */
using System;

namespace WellaRen.Common.Application.UserInfo.Dto
{
    /// <summary>
    /// Output shape for Models.UserInfo, copied to and from it by property name.
    /// </summary>
    public class OutputUserInfo
    {
        public Guid Id { get; set; }
        public string IDCard { get; set; }
        public int UsersId { get; set; }
        /// <summary>
        /// Stays nullable, so a missing birth date can come back as null rather than as a default
        /// date.
        /// </summary>
        public DateTime? Birthday { get; set; }
        public string Education { get; set; }
        public string AdmissionYear { get; set; }
        public string graduateInstitutions { get; set; }
        public string Shebao { get; set; }
        public string House { get; set; }
        public string Hunyin { get; set; }
        public string qq { get; set; }
        public string ww { get; set; }
        public string ContactMan { get; set; }
        public string Relationship { get; set; }
        public string Tel { get; set; }
        public string ContactMan1 { get; set; }
        public string Relationship1 { get; set; }
        public string Tel1 { get; set; }
        public string CompanyName { get; set; }
        public string CompanyType { get; set; }
        public string CompanySize { get; set; }
        public string CompanyTel { get; set; }
        public string CompanyUrl { get; set; }
        public string CompanyAddress { get; set; }
        public string Position { get; set; }
        public string Salary { get; set; }
        public bool IsDeleted { get; set; }
        /// <summary>
        /// Not nullable, so this always carries a date value, DateTime.MinValue when nothing set
        /// it.
        /// </summary>
        public DateTime AddDate { get; set; }
    }
}
