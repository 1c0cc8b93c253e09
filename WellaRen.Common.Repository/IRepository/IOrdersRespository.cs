/*
 * Declares the orders repository contract, which the container registers through IDependency, with
 * one insert method.
 */
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by OrdersRespository.
    /// </summary>
    public interface IOrdersRespository : IDependency
    {
        bool InsertOrders(Orders or);
    }
}
