/*
 * Maps Navigation rows to objects keyed through EntityBase<int>, with an optional parent id so the
 * rows can form a tree.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.UIs
{
    /// <summary>
    /// 导航（与会员站共用 Navigation 表）
    /// </summary>
    [Table("Navigation")]
    public class Navigation : EntityBase<int>
    {
        /// <summary>
        /// The class has no navigation property, so a child is linked to its parent only by
        /// matching this value against another row's Id.
        /// </summary>
        public int? ParentId { get; set; }

        public string Name { get; set; }

        public string Url { get; set; }

        public int Sort { get; set; }

        public string Icon { get; set; }
    }
}
