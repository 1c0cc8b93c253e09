/*
 * Carries the site-wide settings, such as title, logo, contact details and page keywords, as a
 * plain property bag with no logic of its own.
 */
using System;

namespace WellaRen.Common.Application.SetWebInfo.Dto
{
    /// <summary>
    /// Output shape for Models.SetWebInfo, copied to and from it by property name.
    /// </summary>
    public class OutputSetWebInfo
    {
        public int Id { get; set; }
        public string WebTitle { get; set; }
        public string WebLogo { get; set; }
        public string WebCopyRight { get; set; }
        public string WebTel { get; set; }
        public string WebWeiBoImg { get; set; }
        public string WebWeiXinImg { get; set; }
        public string WebKeywords { get; set; }
        public string WebDescription { get; set; }
        /// <summary>
        /// AddTime is nullable, so it may be null rather than holding a date.
        /// </summary>
        public DateTime? AddTime { get; set; }
        public string WebSource { get; set; }
        public string WebContact { get; set; }
    }
}
