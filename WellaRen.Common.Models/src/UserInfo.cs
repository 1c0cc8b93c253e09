/*
 * Holds a user's extended profile: identity card, birthday, education, two contacts, employer
 * details, position and salary. It is keyed by a Guid and linked to its user through UsersId and
 * the Users property. All descriptive fields are strings, so values such as Salary or CompanySize
 * have no numeric type or range here.
 */
namespace WellaRen.Common.Models
{
    using System;
    
    public class UserInfo
    {
        public System.Guid Id { get; set; }
        public string IDCard { get; set; }
        public int UsersId { get; set; }
        /// <summary>
        /// Birthday is the only nullable date here, and AddDate below must always hold a value.
        /// </summary>
        public Nullable<System.DateTime> Birthday { get; set; }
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
        /// <summary>
        /// The second contact repeats the three fields of the first, each with a "1" suffix.
        /// </summary>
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
        public System.DateTime AddDate { get; set; }
    
        /// <summary>
        /// Virtual navigation property back to the owning Users entity.
        /// </summary>
        public virtual Users Users { get; set; }
    }
}
