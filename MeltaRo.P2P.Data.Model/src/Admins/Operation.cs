/*
 * Maps an operation that belongs to one module through ModuleId and can be granted to roles. Its
 * Guid key is created when the object is built instead of by the database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Admins
{
    /// <summary>
    /// 操作表
    /// </summary>
    [Table("Operation")]
    public class Operation : EntityBase<Guid>
    {
        public Operation()
        {
            // The key comes from CombHelper.NewComb at construction, so a new Operation already
            // has an Id before it is saved.
            base.Id = CombHelper.NewComb();
            Roles = new List<Role>();
        }


        /// <summary>
        /// 操作名称
        /// </summary>
        [StringLength(50)]
        [Required]
        public string Name { get; set; }


        /// <summary>
        /// 操作所在模块
        /// </summary>
        public int ModuleId { get; set; }


        /// <summary>
        /// 操作编码
        /// </summary>
        [StringLength(36)]
         public string OperationCode { get; set; }


        /// <summary>
        /// 显示排序
        /// </summary>
        [Required]
        public int Sort { get; set; }

        /// <summary>
        ///操作图片 
        /// </summary>
        [StringLength(100)]
        public string Icon { get; set; }


        /// <summary>
        /// ModuleId is a non-nullable int, so each operation must name a module.
        /// </summary>
        [ForeignKey("ModuleId")]
        public virtual Module Module { get; set; }


        public virtual ICollection<Role> Roles { get; set; }

    }
}
