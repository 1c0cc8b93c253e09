using System;

namespace WellaRen.Common.Application.ProductEvolves.Dto
{
    /// <summary>
    /// Output shape for Models.ProductEvolves, copied to and from it by property name.
    /// </summary>
    public class OutputProductEvolves
    {
        public int Id { get; set; }
        public int? ProjectId { get; set; }
        public string EvolvesSponsor { get; set; }
        public string EvolvesContent { get; set; }
        public DateTime? AddTime { get; set; }
    }
}
