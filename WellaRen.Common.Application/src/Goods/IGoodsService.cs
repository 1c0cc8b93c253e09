/*
 * Declares the goods contract. It offers a paged list that also returns count through an out
 * parameter, lookups by type id and by id, and an update that takes a modify list.
 */
using WellaRen.Common.Application.Goods.Dto;
using System.Collections.Generic;

namespace WellaRen.Common.Application.Goods
{
    public interface IGoodsService : WellaRen.Common.Test.IDependency
    {
        List<OutputGoods> GetAllGoodsList(int pageIndex, int pageSize, out int count);
        List<OutputGoods> GetAllGoodsListByType(int id);
        OutputGoods GetAllGoodsById(int id);
        bool UpdateGoods(InputGoods good, List<string> modify);
    }
}
