/*
 * Holds one entry with an optional ProjectId, EvolvesSponsor and EvolvesContent text, and an
 * optional add time.
 */
using System;

namespace WellaRen.Common.Models
{
    public partial class ProductEvolves
    {
        public int Id { get; set; }
        public Nullable<int> ProjectId { get; set; }
        public string EvolvesSponsor { get; set; }
        public string EvolvesContent { get; set; }
        public Nullable<System.DateTime> AddTime { get; set; }
    }
}
