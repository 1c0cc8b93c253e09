/*
 * Records sales figures for one project: an order count, Univalent, turnover and remarks, with
 * Date kept apart from AddTime.
 */
using System;

namespace WellaRen.Common.Models
{
    public partial class Sales
    {
        public int Id { get; set; }
        public Nullable<int> Orders { get; set; }
        public Nullable<decimal> Univalent { get; set; }
        /// <summary>
        /// TurnOver is stored rather than computed from Orders and Univalent here, so the values
        /// can disagree.
        /// </summary>
        public Nullable<decimal> TurnOver { get; set; }
        public string Remarks { get; set; }
        public int ProjectId { get; set; }
        public Nullable<System.DateTime> AddTime { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
    }
}
