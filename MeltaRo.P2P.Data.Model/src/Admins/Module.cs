/*
 * Maps a module that sits in a tree, where each module may name a parent through ParentId and
 * lists its children in SubModules; modules are also linked with roles.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Admins
{
    /// <summary>
    /// 模块表
    /// </summary>
    [Table("Module")]
    public class Module : EntityBase<int>
    {
        public Module()
        {
            // Both collections start empty so children and roles can be added to a new module
            // without a null check.
            SubModules = new List<Module>();
            Roles = new List<Role>();
        }

        /// <summary>
        /// A null ParentId marks a top-level module with no parent.
        /// </summary>
        public int? ParentId { get; set; }


        /// <summary>
        /// 模块名
        /// </summary>
        [StringLength(30)]
        [Display(Name = "模块名")]
        public string Name { get; set; }


        /// <summary>
        /// 模块的相对路径
        /// </summary>
        [StringLength(50)]
        [Display(Name = "Url")]
        public string Url { get; set; }


        /// <summary>
        /// 用于显示header部分图标
        /// </summary>
        [StringLength(100)]
        [Display(Name = "图标")]
        public string Icon { get; set; }


        /// <summary>
        /// 显示排序
        /// </summary>
        [Required]
        [Display(Name = "序号")]
        public string Sort { get; set; }


        /// <summary>
        /// Parent is resolved through ParentId, so setting one of the two determines the stored
        /// link.
        /// </summary>
        [ForeignKey("ParentId")]
        public virtual Module Parent { get; set; }

        public virtual ICollection<Module> SubModules { get; set; }

        public virtual ICollection<Role> Roles { get; set; }

    }
}
