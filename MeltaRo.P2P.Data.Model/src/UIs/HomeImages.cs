/*
 * Maps HomeImage rows to objects keyed through EntityBase<int>; the layout matches AppHomeImages
 * plus a terminal number that is renamed on the way to the column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.UIs
{
    /// <summary>
    /// 首页图片（与会员站共用 HomeImage 表）
    /// </summary>
    [Table("HomeImage")]
    public class HomeImages : EntityBase<int>
    {
        public string Name { get; set; }

        public string Title { get; set; }

        public string Content { get; set; }

        public string Img { get; set; }

        public string Url { get; set; }

        /// <summary>
        /// [Column("Terminal")] binds this property to the Terminal column, so C# code uses
        /// TerminalNum while SQL sees Terminal.
        /// </summary>
        [Column("Terminal")]
        public int TerminalNum { get; set; }

        public string BackColor { get; set; }

        /// <summary>
        /// Place is a plain int; nothing here checks its range or keeps it unique.
        /// </summary>
        public int Place { get; set; }
    }
}
