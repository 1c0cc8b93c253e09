/*
 * Maps the SetWebInfo table with its own Key attribute on Id. Every other column is nullable, the
 * strings by nature and AddTime as DateTime?, so a row holding only an Id still loads.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Settings
{
    /// <summary>
    /// 网站信息（与会员站共用 SetWebInfo 表）
    /// </summary>
    [Table("SetWebInfo")]
    public class SetWebInfo
    {
        [Key]
        public int Id { get; set; }

        public string WebTitle { get; set; }

        public string WebLogo { get; set; }

        public string WebCopyRight { get; set; }

        public string WebTel { get; set; }

        public string WebWeiBoImg { get; set; }

        public string WebWeiXinImg { get; set; }

        public string WebKeywords { get; set; }

        public string WebDescription { get; set; }

        public DateTime? AddTime { get; set; }

        public string WebSource { get; set; }

        public string WebContact { get; set; }
    }
}
