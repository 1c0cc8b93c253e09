/*
 * Declares ProductOrders access: insert returning bool or an int id, and single lookups by user,
 * project and reward, by order number, by id with user, or by book product id. It also has lists
 * and a field-list update.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by ProductOrdersRespository.
    /// </summary>
    public interface IProductOrdersRespository : IDependency
    {
        bool InsertProductOrders(ProductOrders po);
        ProductOrders GetProductOrdersByUIdAndpIdAndRId(int userId,int pId,int rewardId);
        bool UpdateProductOrders(ProductOrders productOrders, List<string> Field);
        ProductOrders GetProductOrdersByOrdersNo(string orderNo);
        List<ProductOrders> GetProductOrdersList();
        List<ProductOrders> GetProductOrdersList(int pid,int pageIndex, int pageSize, out int count);
        /// <summary>
        /// Takes userId as well as the order id.
        /// </summary>
        ProductOrders GetProductOrdersById(int id,int userId);
        ProductOrders GetProductOrdersByBookProductId(int bookId);
        int InsertProjectOrdersOutputId(ProductOrders bp);
    }
}
