/*
 * Links one statement file URL to a project and a period, both held only as nullable ids.
 */
using System;

namespace WellaRen.Common.Models
{
    public partial class FinancialStatement
    {
        public int Id { get; set; }
        public Nullable<int> ProjectId { get; set; }
        public Nullable<int> PeriodsId { get; set; }
        public string Url { get; set; }
        public Nullable<System.DateTime> AddTime { get; set; }
    }
}
