/*
 * Maps Links rows to objects keyed through EntityBase<int>, holding a name, image, URL and a few
 * optional flags.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.UIs
{
    /// <summary>
    /// 友情链接（与会员站共用 Links 表）
    /// </summary>
    [Table("Links")]
    public class Links : EntityBase<int>
    {
        public string Name { get; set; }

        public string Img { get; set; }

        public string Url { get; set; }

        /// <summary>
        /// Type and IsFirst are nullable, so readers have to handle null as a third state besides
        /// the stored values.
        /// </summary>
        public int? Type { get; set; }

        public bool? IsFirst { get; set; }

        public string HBContent { get; set; }
    }
}
