/*
 * Per-project checklist of supporting documents. Every document slot, and ProjectId itself, is a
 * nullable integer. Null means nothing has been recorded for that slot. Several documents have a
 * separate Duplicate slot beside the main one. Nothing in this class checks that the numbers refer
 * to existing rows or lie in any range.
 */
using System;

namespace WellaRen.Common.Models
{
    public partial class Credential
    {
        public int Id { get; set; }
        public Nullable<int> ProjectId { get; set; }
        public Nullable<int> LegalIdCard { get; set; }
        public Nullable<int> CreditReport { get; set; }
        public Nullable<int> BusinessLicense { get; set; }
        public Nullable<int> BusinessLicenseDuplicate { get; set; }
        public Nullable<int> RegistrationCertificate { get; set; }
        public Nullable<int> RegistrationCertificateDuplicate { get; set; }
        public Nullable<int> OrganizationCode { get; set; }
        public Nullable<int> OrganizationCodeDuplicate { get; set; }
        public Nullable<int> CompanyPhoto { get; set; }
        public Nullable<int> SiteLeaseContract { get; set; }
        public Nullable<int> FinancialStatement { get; set; }
        public Nullable<int> IndustryLicense { get; set; }
        public Nullable<System.DateTime> AddTime { get; set; }
    }
}
