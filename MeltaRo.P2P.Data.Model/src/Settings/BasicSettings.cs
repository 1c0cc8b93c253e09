/*
 * Maps the BasicSettings table with an int key from EntityBase. The int columns bill, ClosingDate
 * and CollectionDay are non-nullable, so a NULL in any of them makes loading the row throw; the
 * string columns accept NULL.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Settings
{
    /// <summary>
    /// 网站基本设置（与会员站共用 BasicSettings 表）
    /// </summary>
    [Table("BasicSettings")]
    public class BasicSettings : EntityBase<int>
    {
        public string Name { get; set; }

        public string Url { get; set; }

        public string Tel { get; set; }

        public string Logo { get; set; }

        public string Pwd { get; set; }

        public string BeiAn { get; set; }

        public string Fax { get; set; }

        public string Email { get; set; }

        public string Address { get; set; }

        public string Zip { get; set; }

        public string Contact { get; set; }

        public int bill { get; set; }

        public int ClosingDate { get; set; }

        public int CollectionDay { get; set; }
    }
}
