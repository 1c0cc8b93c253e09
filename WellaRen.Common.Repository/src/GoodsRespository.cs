/*
 * Repository for mall goods built on Repository<Goods>. It offers a paged listing with newest
 * goods first and a total count, lookups by category and by id, and an update limited to named
 * fields that passes straight to the base UpdateEntity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;
using System.Data.Entity;

namespace WellaRen.Common.Repository
{
    public class GoodsRespository : Repository<Goods>, IGoodsRespository, IDependency
    {
        /// <summary>
        /// 获取所有商城商品信息
        /// </summary>
        /// <returns></returns>
        public List<Goods> GetAllGoodsList(int pageIndex, int pageSize, out int count)
        {
            // 获取数据总数
            count = GetQuery().Count();
            // Pages start at 1 and sort by AddTime, newest first. For example, pageIndex 3 with
            // pageSize 10 skips 20 rows and returns rows 21 to 30, while count holds the unpaged
            // total of all goods.
            List<Goods> all = GetQuery().OrderByDescending(m => m.AddTime).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            return all;
        }

        /// <summary>
        /// 根据商品类别ID获取商品列表
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<Goods> GetAllGoodsListByType(int id)
        {
            var All = GetList(m => m.GoodType == id).ToList();
            return All;
        }

        /// <summary>
        /// 根据ID获取商品信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Goods GetAllGoodsById(int id)
        {
            // Null when no goods row has this id.
            var All = GetList(m => m.Id == id).FirstOrDefault();
            return All;
        }

        public bool UpdateGoods(Goods good, List<string> modify)
        {
            return UpdateEntity(good, modify);
        }
    }
}
