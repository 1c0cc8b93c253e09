/*
 * Maps the ContentCategory table with an int key from EntityBase.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Contents
{
    /// <summary>
    /// 文章分类（与会员站共用 ContentCategory 表）
    /// </summary>
    [Table("ContentCategory")]
    public class ContentCategory : EntityBase<int>
    {
        /// <summary>
        /// Nullable, so rows with no value in this column still load; a query for ParentId == null
        /// is sent as IS NULL and matches them.
        /// </summary>
        public int? ParentId { get; set; }

        public string Title { get; set; }

        public string Icon { get; set; }

        public int Sort { get; set; }

        public int Status { get; set; }

        public int Terminal { get; set; }
    }
}
