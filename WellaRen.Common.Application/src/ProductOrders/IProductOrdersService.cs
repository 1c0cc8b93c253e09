/*
 * Declares product order inserts and updates, plus lookups by order number, by id with a user id,
 * by book product id, or by user, project and reward ids together. The paged overload returns
 * count through an out parameter. InsertProjectOrdersOutputId returns an int where
 * InsertProductOrders returns a bool.
 */
using WellaRen.Common.Application.ProductOrders.Dto;
using System.Collections.Generic;

namespace WellaRen.Common.Application.ProductOrders
{
    public interface IProductOrdersService : WellaRen.Common.Test.IDependency
    {
        bool InsertProductOrders(InputProductOrders po);
        OutputProductOrders GetProductOrdersByUIdAndpIdAndRId(int userId, int pid, int rewardId);
        bool UpdateProductOrders(InputProductOrders input, List<string> modify);
        OutputProductOrders GetProductOrdersByOrdersNo(string orderNo);
        List<OutputProductOrders> GetProductOrdersList();
        List<OutputProductOrders> GetProductOrdersList(int pid, int pageIndex, int pageSize, out int count);
        OutputProductOrders GetProductOrdersById(int id, int userId);
        OutputProductOrders GetProductOrdersByBookProductId(int bookId);
        int InsertProjectOrdersOutputId(InputProductOrders bp);
    }
}
