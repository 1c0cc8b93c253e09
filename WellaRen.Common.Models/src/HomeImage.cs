/*
 * Home page image entry with text, an image path and a target URL. Integer Terminal and Place
 * codes choose where it is shown.
 */
using System;

namespace WellaRen.Common.Models
{
    public partial class HomeImage
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public string Img { get; set; }
        public string Url { get; set; }
        public int Terminal { get; set; }
        /// <summary>
        /// Deletion is only a flag here, so readers must filter on it themselves.
        /// </summary>
        public bool IsDeleted { get; set; }
        public System.DateTime AddDate { get; set; }
        public string BackColor { get; set; }
        public int Place { get; set; }
    }
}
