/*
 * Serves points-mall goods. Reads go through the repository and each Models.Goods is mapped to
 * OutputGoods. Updates map InputGoods to a model first. Each method registers its AutoMapper map
 * right before mapping.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.Goods.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.Goods
{
    /// <summary>
    /// 积分商城商品：商品在 DTO 与 Models.Goods 之间映射，分页与总数原样传出。
    /// </summary>
    public class GoodsService : IGoodsService
    {
        private IGoodsRespository _goods;

        public GoodsService(IGoodsRespository goods)
        {
            this._goods = goods;
        }

        /// <summary>
        /// The repository assigns count as part of the GetAllGoodsList call, before Select runs. So
        /// count holds its total on return, whatever the page size.
        /// </summary>
        public List<OutputGoods> GetAllGoodsList(int pageIndex, int pageSize, out int count)
        {
            Mapper.CreateMap<Models.Goods, OutputGoods>();
            return _goods.GetAllGoodsList(pageIndex, pageSize, out count).Select(Mapper.Map<Models.Goods, OutputGoods>).ToList();
        }

        public List<OutputGoods> GetAllGoodsListByType(int id)
        {
            Mapper.CreateMap<Models.Goods, OutputGoods>();
            return _goods.GetAllGoodsListByType(id).Select(Mapper.Map<Models.Goods, OutputGoods>).ToList();
        }

        /// <summary>
        /// Returns the mapped single record for the id.
        /// </summary>
        public OutputGoods GetAllGoodsById(int id)
        {
            Mapper.CreateMap<Models.Goods, OutputGoods>();
            return Mapper.Map<Models.Goods, OutputGoods>(_goods.GetAllGoodsById(id));
        }

        /// <summary>
        /// The modify list passes to the repository unchanged alongside the mapped model. The
        /// repository uses it when applying the update.
        /// </summary>
        public bool UpdateGoods(InputGoods good, List<string> modify)
        {
            Mapper.CreateMap<InputGoods, Models.Goods>();
            return _goods.UpdateGoods(Mapper.Map<InputGoods, Models.Goods>(good), modify);
        }
    }
}
