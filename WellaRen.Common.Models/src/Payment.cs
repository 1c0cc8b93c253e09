/*
 * Holds one payment setting with a number, key, certificate path, sign, url, icon, three parameter
 * values and a soft-delete flag.
 */
using System;

namespace WellaRen.Common.Models
{
    public partial class Payment
    {
        public int Id { get; set; }
        public string No { get; set; }
        public string key { get; set; }
        public string CertificatePath { get; set; }
        public string Sign { get; set; }
        public string Url { get; set; }
        public string Icon { get; set; }
        /// <summary>
        /// C# property names are case-sensitive, so parmsValue and ParmsValue2 must be written
        /// exactly as declared.
        /// </summary>
        public string parmsValue { get; set; }
        public string ParmsValue2 { get; set; }
        public string parmsValue3 { get; set; }
        public bool IsDeleted { get; set; }
        public System.DateTime AddDate { get; set; }
    }
}
