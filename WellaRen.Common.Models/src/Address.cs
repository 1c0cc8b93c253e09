using System;
using System.Collections.Generic;

namespace WellaRen.Common.Models
{
    /// <summary>
    /// cm_Address_地址实体，系统生成
    /// </summary>
    public class Address
    {
        public Address()
        {
            // Created here so Address1 is never null on a newly constructed instance, and items
            // can be added at once.
            this.Address1 = new HashSet<Address>();
        }

        /// <summary>
        /// 获取或设置Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 获取或设置Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 获取或设置Description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 获取或设置ZIP
        /// </summary>
        public string ZIP { get; set; }

        /// <summary>
        /// 获取或设置Code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 获取或设置ParentId
        /// </summary>
        public Nullable<int> ParentId { get; set; }

        /// <summary>
        /// 获取或设置IsDeleted
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// 获取或设置AddDate
        /// </summary>
        public System.DateTime AddDate { get; set; }

        /// <summary>
        /// 获取或设置Status
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 获取或设置IsHot
        /// </summary>
        public Nullable<bool> IsHot { get; set; }


        /// <summary>
        /// Collection side of the Address-to-Address relation. It is virtual so Entity Framework
        /// can lazy-load it.
        /// </summary>
        public virtual ICollection<Address> Address1 { get; set; }

        /// <summary>
        /// Single Address on the other side of that self-relation, also virtual for lazy loading.
        /// </summary>
        public virtual Address Address2 { get; set; }

    }
}
