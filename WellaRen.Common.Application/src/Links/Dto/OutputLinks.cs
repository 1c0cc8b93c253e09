using System;

namespace WellaRen.Common.Application.Links.Dto
{
    /// <summary>
    /// Output shape for Models.Links, copied to and from it by property name.
    /// IsFirst differs from the model as the member site reads it.
    /// </summary>
    public class OutputLinks
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Img { get; set; }
        public string Url { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime AddDate { get; set; }
        public int? Type { get; set; }
        public bool IsFirst { get; set; }
        public string HBContent { get; set; }
    }
}
