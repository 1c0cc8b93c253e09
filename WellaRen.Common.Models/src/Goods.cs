/*
 * Item that can be exchanged for points, with total and remaining counts that may each be null.
 */
using System;

namespace WellaRen.Common.Models
{
    public partial class Goods
    {
        public int Id { get; set; }
        public string GoodName { get; set; }
        public Nullable<int> GoodCount { get; set; }
        public Nullable<int> GoodRestCount { get; set; }
        public Nullable<int> GoodPoint { get; set; }
        public string GoodImg { get; set; }
        public string GoodDes { get; set; }
        public Nullable<System.DateTime> AddTime { get; set; }
        /// <summary>
        /// This is a plain nullable int holding a type id, not a navigation to GoodType.
        /// </summary>
        public Nullable<int> GoodType { get; set; }
    }
}
