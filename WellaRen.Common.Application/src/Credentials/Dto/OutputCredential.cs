/*
 * Holds one project's credential record as returned to callers: its Id, the project id, one
 * nullable int per credential kind, and the time it was added. AutoMapper fills it from
 * Models.Credential by matching property names. Nothing here validates or converts values.
 */
using System;

namespace WellaRen.Common.Application.Credentials.Dto
{
    /// <summary>
    /// Output shape for Models.Credential, copied to and from it by property name.
    /// </summary>
    public class OutputCredential
    {
        public int Id { get; set; }
        public int? ProjectId { get; set; }
        public int? LegalIdCard { get; set; }
        public int? CreditReport { get; set; }
        public int? BusinessLicense { get; set; }
        public int? BusinessLicenseDuplicate { get; set; }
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
