using System;

namespace WellaRen.Common.Models
{
    /// <summary>
    /// 权限: one controller action of the admin site.
    /// </summary>
    public partial class ZCPower
    {
        public int Id { get; set; }
        public string PowerName { get; set; }
        public string PowerUrl { get; set; }
        public string PowerController { get; set; }
        public string PowerAction { get; set; }
        public Nullable<System.DateTime> AddTime { get; set; }
    }
}
