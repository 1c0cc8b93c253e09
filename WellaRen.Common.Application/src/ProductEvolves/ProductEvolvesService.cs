/*
 * Lists a project's product progress entries from the repository, mapping each
 * Models.ProductEvolves to OutputProductEvolves with AutoMapper.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.ProductEvolves.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.ProductEvolves
{
    /// <summary>
    /// 产品进展。
    /// </summary>
    public class ProductEvolvesService : IProductEvolvesService
    {
        private IProductEvolvesRespository _productEvolves;

        public ProductEvolvesService(IProductEvolvesRespository productEvolves)
        {
            this._productEvolves = productEvolves;
        }

        /// <summary>
        /// The project id goes to the repository unchanged. Each entry is mapped and collected with
        /// ToList.
        /// </summary>
        public List<OutputProductEvolves> GetProductEvolvesListByProjectId(int pid)
        {
            Mapper.CreateMap<Models.ProductEvolves, OutputProductEvolves>();
            return _productEvolves.GetProductEvolvesListByProjectId(pid).Select(Mapper.Map<Models.ProductEvolves, OutputProductEvolves>).ToList();
        }
    }
}
