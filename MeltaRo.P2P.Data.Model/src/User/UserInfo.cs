/*
 * Maps UserInfo rows to objects keyed by a Guid from EntityBase<Guid>; the constructor fills that
 * Guid from CombHelper.NewComb. Each row extends one user, found through the int UsersId, with
 * identity, education, contact and company details. Apart from UsersId and Birthday, every column
 * is a string, so no format, range or choice list is checked here.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.User
{
    /// <summary>
    /// 会员资料（与会员站共用 UserInfo 表）
    /// </summary>
    [Table("UserInfo")]
    public class UserInfo : EntityBase<Guid>
    {
        public UserInfo()
        {
            // The Guid is assigned at construction, so a new UserInfo has a key before it is added
            // or saved.
            Id = CombHelper.NewComb();
        }

        public string IDCard { get; set; }

        /// <summary>
        /// UsersId is a non-nullable int and the only link to the owning user; there is no
        /// navigation property.
        /// </summary>
        public int UsersId { get; set; }

        /// <summary>
        /// Birthday is the only date column here, and it is nullable.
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

        /// <summary>
        /// ContactMan1, Relationship1 and Tel1 form a second contact set of the same shape as the
        /// three columns above them.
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
    }
}
