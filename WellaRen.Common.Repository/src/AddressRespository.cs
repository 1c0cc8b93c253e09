/*
 * Reads address rows that form a parent-child tree: rows with no ParentId are the top level, and
 * the other rows hang under a parent row. Callers can fetch one level by parent, the whole table,
 * or a parent's children that are not marked deleted.
 */
namespace WellaRen.Common.Repository
{
    using WellaRen.Common.IRepository;
    using WellaRen.Common.Models;
    using WellaRen.Common.RepositoryBase;
    using WellaRen.Common.Test;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Linq.Expressions;

    public class AddressRespository : Repository<Models.Address>, IAddressRespository, IDependency
    {
        /// <summary>
        /// 获取基础设施中的省份数据
        /// </summary>
        /// <param name="parentId">省份标识，为空则为查询省份，非空则为城市</param>
        /// <returns></returns>
        public List<Models.Address> GetProvinceList(int? parentId)
        {
            List<Models.Address> result = new List<Models.Address>();
            // A null parentId selects the rows with no parent. Any other value selects the direct
            // children of that Id. Unlike GetAddressByParentIdList, rows marked deleted are not
            // filtered out here.
            if (parentId == null)
            {
                result = this.GetList(m => m.ParentId == null).ToList();
            }
            else
            {
                result = this.GetList(m => m.ParentId == parentId).ToList();
            }

            return result;
        }


        /// <summary>
        /// 获取全部城市列表
        /// </summary>
        /// <returns></returns>
        public List<Models.Address> GetAllAddressList()
        {
            // Loads every address row, deleted ones included, with no ordering.
            return this.GetQuery().ToList();
        }
        /// <summary>
        /// 根据父Id查询省市区2016年8月17日
        /// </summary>
        /// <param name="parentId">父ID</param>
        /// <returns></returns>
        public List<Models.Address> GetAddressByParentIdList(int parentId)
        {
            return this.GetQuery().Where(i => i.ParentId == parentId && i.IsDeleted == false).ToList();
        }
    }
}
