/*
 * Footer link entry with a name and URL, ordered by two nullable sort values: FootSort and
 * ColSort.
 */
using System;

namespace WellaRen.Common.Models
{
    public partial class FootPage
    {
        public int Id { get; set; }
        public string FootName { get; set; }
        public string FootUrl { get; set; }
        public Nullable<int> FootSort { get; set; }
        public Nullable<System.DateTime> AddTime { get; set; }
        public Nullable<int> ColSort { get; set; }
    }
}
