/*
 * Returns the footer navigation entries whose Type matches a given value, through the generic
 * repository base.
 */
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WellaRen.Common.Repository
{
    /// <summary>
    /// 网站底部菜单Repository
    /// </summary>
    public class StandardNavRepository : Repository<StandardNav>, IStandardNavRepository, IDependency
    {
        /// <summary>
        /// 根据菜单类型获取菜单
        /// </summary>
        /// <param name="id">菜单类型</param>
        /// <returns>菜单</returns>
        public List<StandardNav> GetAllNavByType(int id)
        {
            // The id argument is compared to Type, not to the entry's key. No ordering is applied,
            // so the order is whatever the store returns.
            return GetList(m => m.Type == id).ToList();
        }
    }
}
