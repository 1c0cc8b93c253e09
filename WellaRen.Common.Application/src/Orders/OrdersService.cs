/*
 * Inserts points-mall orders by mapping InputOrders to Models.Orders with AutoMapper and passing
 * the model to the repository.
 */
using AutoMapper;
using WellaRen.Common.Application.Orders.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.Orders
{
    /// <summary>
    /// 积分商城订单。
    /// </summary>
    public class OrdersService : IOrdersService
    {
        private IOrdersRespository _orders;

        public OrdersService(IOrdersRespository orders)
        {
            this._orders = orders;
        }

        /// <summary>
        /// CreateMap runs first because Map needs the map registered.
        /// </summary>
        public bool InsertOrders(InputOrders or)
        {
            Mapper.CreateMap<InputOrders, Models.Orders>();
            return _orders.InsertOrders(Mapper.Map<InputOrders, Models.Orders>(or));
        }
    }
}
