/*
 * Maps SysSetting rows to objects; the key comes from EntityBase<int>, so no [Key] property is
 * declared here.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Settings
{
    /// <summary>
    /// 系统设置（与会员站共用 SysSetting 表）
    /// </summary>
    [Table("SysSetting")]
    public class SysSetting : EntityBase<int>
    {
        public string SettingName { get; set; }

        /// <summary>
        /// Default and RedPacketSwitch are non-nullable bools, so their columns must hold a value
        /// in every row.
        /// </summary>
        public bool Default { get; set; }

        public bool RedPacketSwitch { get; set; }

        /// <summary>
        /// Both red packet config columns are raw strings; this class neither parses nor validates
        /// their contents.
        /// </summary>
        public string RedPacketConfigByAdmin { get; set; }

        public string RedPacketConfigByWeb { get; set; }
    }
}
