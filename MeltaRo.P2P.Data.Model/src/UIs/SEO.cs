/*
 * Maps Seo rows to objects keyed through EntityBase<int>, holding page title, keywords and
 * description text together with sort and location numbers.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.UIs
{
    /// <summary>
    /// SEO（与会员站共用 Seo 表）
    /// </summary>
    [Table("Seo")]
    public class SEO : EntityBase<int>
    {
        public string Name { get; set; }

        public string Title { get; set; }

        public string Url { get; set; }

        public string KeyWords { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Sort and Location are non-nullable ints, so both columns must hold a value in every row.
        /// </summary>
        public int Sort { get; set; }

        public int Location { get; set; }
    }
}
