/*
 * Maps a region in a province, city and county tree. Each address may name a parent through
 * ParentId and holds its children in SubAddress, along with a name, description, postcode and area
 * code.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Banks
{
    /// <summary>
    /// 省市县表
    /// </summary>
    [Table("Address")]
    public class Address : EntityBase<int>
    {
        public Address()
        {
            // SubAddress starts as an empty HashSet, so the same child object added twice is kept
            // once.
            SubAddress = new HashSet<Address>();
        }


        /// <summary>
        /// 区域名称
        /// </summary>
        [Required]
        [StringLength(30)]
        public string Name { get; set; }
        

        /// <summary>
        /// 描述
        /// </summary>
       [Required]
       [StringLength(50)]
        public string Description { get; set; }


        /// <summary>
        /// 邮编
        /// </summary>
        [Required]
        [StringLength(6)]
        public string ZIP { get; set; }

        /// <summary>
        /// 区号
        /// </summary>
        [StringLength(10)]
       public string Code { get; set; }


        /// <summary>
        /// A null ParentId marks a top-level region with no parent.
        /// </summary>
        public int? ParentId { get; set; }

        [ForeignKey("ParentId")]
        public virtual Address Parent { get; set; }

        public virtual ICollection<Address> SubAddress { get; set; }

    }
}
