/*
 * Stores Orders through the base repository, wrapping AddEntity in InsertOrders so callers get the
 * insert's boolean result.
 */
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;

namespace WellaRen.Common.Repository
{
    public class OrdersRespository : Repository<Orders>, IOrdersRespository, IDependency
    {
        public bool InsertOrders(Orders or)
        {
            return AddEntity(or);
        }
    }
}
