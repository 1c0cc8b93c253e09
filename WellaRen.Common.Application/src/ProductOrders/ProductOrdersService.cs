/*
 * Sits between callers and IProductOrdersRespository for reward orders. Each write copies an
 * InputProductOrders into a Models.ProductOrders by property name before handing it on, and each
 * read copies the repository's Models.ProductOrders results into OutputProductOrders on the way
 * back. Every mapping method registers its type pair with AutoMapper's static Mapper just before
 * it maps, so no method depends on another having run first. Paging arguments, counts, the
 * update's field list and the bool or int results all pass through unchanged, and the repository
 * decides what they mean.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.ProductOrders.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.ProductOrders
{
    /// <summary>
    /// 项目回报订单：订单在 DTO 与 Models.ProductOrders 之间映射，分页与总数原样传出。
    /// </summary>
    public class ProductOrdersService : IProductOrdersService
    {
        private IProductOrdersRespository _productOrders;

        public ProductOrdersService(IProductOrdersRespository productOrders)
        {
            this._productOrders = productOrders;
        }

        public bool InsertProductOrders(InputProductOrders po)
        {
            // Registering the map right before Map keeps the call from failing with a missing type
            // map when no earlier code has registered InputProductOrders to Models.ProductOrders.
            Mapper.CreateMap<InputProductOrders, Models.ProductOrders>();
            return _productOrders.InsertProductOrders(Mapper.Map<InputProductOrders, Models.ProductOrders>(po));
        }

        public OutputProductOrders GetProductOrdersByUIdAndpIdAndRId(int userId, int pid, int rewardId)
        {
            Mapper.CreateMap<Models.ProductOrders, OutputProductOrders>();
            return Mapper.Map<Models.ProductOrders, OutputProductOrders>(_productOrders.GetProductOrdersByUIdAndpIdAndRId(userId, pid, rewardId));
        }

        public bool UpdateProductOrders(InputProductOrders input, List<string> modify)
        {
            Mapper.CreateMap<InputProductOrders, Models.ProductOrders>();
            // modify is passed unchanged alongside the mapped entity, and the repository decides
            // which columns it selects.
            return _productOrders.UpdateProductOrders(Mapper.Map<InputProductOrders, Models.ProductOrders>(input), modify);
        }

        public OutputProductOrders GetProductOrdersByOrdersNo(string orderNo)
        {
            Mapper.CreateMap<Models.ProductOrders, OutputProductOrders>();
            return Mapper.Map<Models.ProductOrders, OutputProductOrders>(_productOrders.GetProductOrdersByOrdersNo(orderNo));
        }

        public List<OutputProductOrders> GetProductOrdersList()
        {
            Mapper.CreateMap<Models.ProductOrders, OutputProductOrders>();
            return _productOrders.GetProductOrdersList().Select(Mapper.Map<Models.ProductOrders, OutputProductOrders>).ToList();
        }

        public List<OutputProductOrders> GetProductOrdersList(int pid, int pageIndex, int pageSize, out int count)
        {
            Mapper.CreateMap<Models.ProductOrders, OutputProductOrders>();
            // The repository call runs, and sets count, as soon as this line starts; Select is
            // lazy, and ToList then maps every row before the list is returned.
            return _productOrders.GetProductOrdersList(pid, pageIndex, pageSize, out count).Select(Mapper.Map<Models.ProductOrders, OutputProductOrders>).ToList();
        }

        public OutputProductOrders GetProductOrdersById(int id, int userId)
        {
            Mapper.CreateMap<Models.ProductOrders, OutputProductOrders>();
            return Mapper.Map<Models.ProductOrders, OutputProductOrders>(_productOrders.GetProductOrdersById(id, userId));
        }

        public OutputProductOrders GetProductOrdersByBookProductId(int bookId)
        {
            Mapper.CreateMap<Models.ProductOrders, OutputProductOrders>();
            return Mapper.Map<Models.ProductOrders, OutputProductOrders>(_productOrders.GetProductOrdersByBookProductId(bookId));
        }

        public int InsertProjectOrdersOutputId(InputProductOrders bp)
        {
            Mapper.CreateMap<InputProductOrders, Models.ProductOrders>();
            return _productOrders.InsertProjectOrdersOutputId(Mapper.Map<InputProductOrders, Models.ProductOrders>(bp));
        }
    }
}
