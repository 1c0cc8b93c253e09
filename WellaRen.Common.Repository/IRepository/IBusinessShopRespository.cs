/*
 * Declares BusinessShop access by project id, with batch insert and update that take whole lists
 * of shops; the update also takes a list of strings named modify.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by BusinessShopRespository.
    /// </summary>
    public interface IBusinessShopRespository : IDependency
    {
        List<BusinessShop> GetBusinessShopByProjectId(int id);
        bool InsertBusinessShop(List<BusinessShop> bs);
        bool UpdateBusinessShop(List<BusinessShop> bs,List<string> modify);
    }
}
