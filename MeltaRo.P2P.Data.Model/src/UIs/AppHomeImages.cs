/*
 * Maps AppHomeImage rows to objects that take their key from EntityBase<int> and carry display
 * text, an image, a link, a background colour and a placement number.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.UIs
{
    /// <summary>
    /// 手机端首页图片（与会员站共用 AppHomeImage 表）
    /// </summary>
    [Table("AppHomeImage")]
    public class AppHomeImages : EntityBase<int>
    {
        public string Name { get; set; }

        public string Title { get; set; }

        public string Content { get; set; }

        public string Img { get; set; }

        public string Url { get; set; }

        public string BackColor { get; set; }

        /// <summary>
        /// Place is a non-nullable int with no enum view, so its meaning is set by whatever code
        /// reads and writes it.
        /// </summary>
        public int Place { get; set; }
    }
}
