/*
 * Declares Goods reads: paged with an out count, by type id, and by id. It also has an update that
 * takes a list of strings named modify.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by GoodsRespository.
    /// </summary>
    public interface IGoodsRespository : IDependency
    {
        List<Goods> GetAllGoodsList(int pageIndex, int pageSize, out int count);
        List<Goods> GetAllGoodsListByType(int id);
        Goods GetAllGoodsById(int id);
        bool UpdateGoods(Goods good, List<string> modify);
    }
}
