/*
 * Lists all goods categories from the repository, mapping each Models.GoodType to OutputGoodType
 * with AutoMapper.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.GoodType.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.GoodType
{
    /// <summary>
    /// 商品分类。
    /// </summary>
    public class GoodTypeService : IGoodTypeService
    {
        private IGoodTypeRespository _goodType;

        public GoodTypeService(IGoodTypeRespository goodType)
        {
            this._goodType = goodType;
        }

        /// <summary>
        /// Registers the map, then maps every element and materialises the list with ToList.
        /// </summary>
        public List<OutputGoodType> GetAllGoodTypes()
        {
            Mapper.CreateMap<Models.GoodType, OutputGoodType>();
            return _goodType.GetAllGoodTypes().Select(Mapper.Map<Models.GoodType, OutputGoodType>).ToList();
        }
    }
}
