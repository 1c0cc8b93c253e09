using System;

namespace WellaRen.Common.Models
{
    /// <summary>
    /// 行业分类; FatherId names the parent category and is null for a top-level one.
    /// </summary>
    public partial class ZCIndustry
    {
        public int Id { get; set; }
        public string IndustryTypeName { get; set; }
        public Nullable<int> FatherId { get; set; }
        public Nullable<System.DateTime> AddTime { get; set; }
    }
}
