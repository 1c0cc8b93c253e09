/*
 * Holds one point rule in plain properties, with no logic; partial, so other files may extend it.
 */
using System;

namespace WellaRen.Common.Models
{
    public partial class UserPointRule
    {
        public int Id { get; set; }
        public int Point { get; set; }
        public string Name { get; set; }
        public int PointEnum { get; set; }
        public bool IsDeleted { get; set; }
        public System.DateTime AddDate { get; set; }
    }
}
