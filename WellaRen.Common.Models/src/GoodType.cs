/*
 * Named category for goods, referenced from Goods by its integer id.
 */
using System;

namespace WellaRen.Common.Models
{
    public partial class GoodType
    {
        public int Id { get; set; }
        public string GoodTypeName { get; set; }
        public Nullable<System.DateTime> AddTime { get; set; }
    }
}
