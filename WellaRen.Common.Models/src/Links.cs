/*
 * Link entry with a name, image and URL. An optional Type and IsFirst flag classify it, and
 * HBContent holds extra text.
 */
using System;

namespace WellaRen.Common.Models
{
    public partial class Links
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Img { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// A deleted link stays stored with this flag set.
        /// </summary>
        public bool IsDeleted { get; set; }
        public System.DateTime AddDate { get; set; }
        public Nullable<int> Type { get; set; }
        public Nullable<bool> IsFirst { get; set; }
        public string HBContent { get; set; }
    }
}
