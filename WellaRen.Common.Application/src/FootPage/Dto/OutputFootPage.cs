using System;

namespace WellaRen.Common.Application.FootPage.Dto
{
    /// <summary>
    /// Output shape for Models.FootPage, copied to and from it by property name.
    /// </summary>
    public class OutputFootPage
    {
        public int Id { get; set; }
        public string FootName { get; set; }
        public string FootUrl { get; set; }
        public int? FootSort { get; set; }
        public DateTime? AddTime { get; set; }
        public int? ColSort { get; set; }
    }
}
