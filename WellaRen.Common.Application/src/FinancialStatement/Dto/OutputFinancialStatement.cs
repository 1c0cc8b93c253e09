using System;

namespace WellaRen.Common.Application.FinancialStatement.Dto
{
    /// <summary>
    /// Output shape for Models.FinancialStatement, copied to and from it by property name.
    /// </summary>
    public class OutputFinancialStatement
    {
        public int Id { get; set; }
        public int? ProjectId { get; set; }
        public int? PeriodsId { get; set; }
        public string Url { get; set; }
        public DateTime? AddTime { get; set; }
    }
}
