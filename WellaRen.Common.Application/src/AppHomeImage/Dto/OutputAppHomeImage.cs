using System;

namespace WellaRen.Common.Application.AppHomeImage.Dto
{
    /// <summary>
    /// Output shape for Models.AppHomeImage, copied to and from it by property name.
    /// </summary>
    public class OutputAppHomeImage
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public string Img { get; set; }
        public string Url { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime AddDate { get; set; }
        public string BackColor { get; set; }
        public int Place { get; set; }
    }
}
