/*
 * Repository for goods categories that adds one query to the generic Repository<GoodType> base:
 * GetAllGoodTypes returns every GoodType row as a list, with no filter or ordering.
 */
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;

namespace WellaRen.Common.Repository
{
    public class GoodTypeRespository : Repository<GoodType>, IGoodTypeRespository, IDependency
    {
        /// <summary>
        /// 获取所有商品分类
        /// </summary>
        /// <returns></returns>
        public List<GoodType> GetAllGoodTypes()
        {
            var all = GetQuery().ToList();
            return all;
        }


    }
}
