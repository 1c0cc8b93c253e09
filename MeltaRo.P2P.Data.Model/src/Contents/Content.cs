/*
 * Maps the Content table. The constructor assigns a new Guid key so an instance can be referenced
 * before it is saved, and a loaded row replaces that key with its stored value.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Contents
{
    /// <summary>
    /// 文章（与会员站共用 Content 表）
    /// </summary>
    [Table("Content")]
    public class Content : EntityBase<Guid>
    {
        public Content()
        {
            Id = CombHelper.NewComb();
        }

        /// <summary>
        /// Every int column here is non-nullable, so a NULL in any of them makes loading the row
        /// throw.
        /// </summary>
        public int CheckStatus { get; set; }

        public int ContentCategoryId { get; set; }

        public string Title { get; set; }

        public string ContentInfo { get; set; }

        public int Status { get; set; }

        public int Sort { get; set; }

        public int Terminal { get; set; }

        public string Url { get; set; }

        public string Img { get; set; }

        public string Author { get; set; }

        public int TotalNum { get; set; }

        public string Key { get; set; }

        public string KeyWords { get; set; }

        public string Description { get; set; }

        public string SeoTitle { get; set; }
    }
}
