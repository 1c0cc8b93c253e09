/*
 * Maps a role that is linked many-to-many with admins, modules and operations, and that records
 * the id of the user who added it and its display order.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;
namespace MeltaRo.P2P.Data.Model.Admins
{
    /// <summary>
    /// 角色表
    /// </summary>
    [Table("Role")]
    public class Role : EntityBase<int>
    {
        public Role()
        {
            // Only Modules starts as an empty list; Admins and Operations stay null until assigned
            // or loaded, so adding to them on a new Role needs a collection created first.
            Modules = new List<Module>();
        }

        /// <summary>
        /// 角色名
        /// </summary>
        [StringLength(30)]
        [Required]
        public string Name { get; set; }

        /// <summary>
        /// 添加人
        /// </summary>
        [Required]
        public int AddUser { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        [Required]
        public int Sort { get; set; }

        /// <summary>
        ///角色图片 
        /// </summary>
        [StringLength(100)]
        public string Icon { get; set; }




        public virtual ICollection<Admin> Admins { get; set; }

        public virtual ICollection<Module> Modules { get; set; }

        public virtual ICollection<Operation> Operations { set; get; }

    }
}
