using System;

namespace WellaRen.Common.Application.Sales.Dto
{
    /// <summary>
    /// Output shape for Models.Sales, copied to and from it by property name.
    /// </summary>
    public class OutputSales
    {
        public int Id { get; set; }
        public int? Orders { get; set; }
        public decimal? Univalent { get; set; }
        public decimal? TurnOver { get; set; }
        public string Remarks { get; set; }
        public int ProjectId { get; set; }
        public DateTime? AddTime { get; set; }
        public DateTime? Date { get; set; }
    }
}
