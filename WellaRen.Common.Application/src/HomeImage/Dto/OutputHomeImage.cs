using System;

namespace WellaRen.Common.Application.HomeImage.Dto
{
    /// <summary>
    /// Output shape for Models.HomeImage, copied to and from it by property name.
    /// </summary>
    public class OutputHomeImage
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public string Img { get; set; }
        public string Url { get; set; }
        public int Terminal { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime AddDate { get; set; }
        public string BackColor { get; set; }
        public int Place { get; set; }
    }
}
