/*
 * Maps Credential rows to objects keyed by Id. Each row holds a project id and a set of nullable
 * int columns, one for each listed document, plus an add time. The class does not say what the int
 * values refer to, and nothing here links them to other rows.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Zc
{
    /// <summary>
    /// 项目证件（与会员站共用 Credential 表）
    /// </summary>
    [Table("Credential")]
    public class Credential
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// [Column("ProjectId")] maps the ProjectID property to the ProjectId column, so the C#
        /// casing differs from the column name.
        /// </summary>
        [Column("ProjectId")]
        public int? ProjectID { get; set; }

        /// <summary>
        /// Every column from here to IndustryLicense is a nullable int, so a missing document can
        /// be held as null.
        /// </summary>
        public int? LegalIdCard { get; set; }

        public int? CreditReport { get; set; }

        public int? BusinessLicense { get; set; }

        public int? BusinessLicenseDuplicate { get; set; }

        /// <summary>
        /// Each Duplicate column is separate from the column it pairs with, and no check ties the
        /// two together.
        /// </summary>
        public int? RegistrationCertificate { get; set; }

        public int? RegistrationCertificateDuplicate { get; set; }

        public int? OrganizationCode { get; set; }

        public int? OrganizationCodeDuplicate { get; set; }

        public int? CompanyPhoto { get; set; }

        public int? SiteLeaseContract { get; set; }

        public int? FinancialStatement { get; set; }

        public int? IndustryLicense { get; set; }

        public DateTime? AddTime { get; set; }
    }
}
