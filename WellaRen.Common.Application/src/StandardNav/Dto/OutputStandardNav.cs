using System;

namespace WellaRen.Common.Application.StandardNav.Dto
{
    /// <summary>
    /// Output shape for Models.StandardNav, copied to and from it by property name.
    /// </summary>
    public class OutputStandardNav
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public string Img { get; set; }
        public bool? IsEnable { get; set; }
        public int? Sort { get; set; }
        public int? WXPosition { get; set; }
        public int? Type { get; set; }
        public DateTime? AddTime { get; set; }
    }
}
