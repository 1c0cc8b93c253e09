/*
 * Declares one operation, an orders insert that reports its outcome as a bool.
 */
using WellaRen.Common.Application.Orders.Dto;

namespace WellaRen.Common.Application.Orders
{
   public interface IOrdersService : WellaRen.Common.Test.IDependency
    {
        bool InsertOrders(InputOrders or);
    }
}
