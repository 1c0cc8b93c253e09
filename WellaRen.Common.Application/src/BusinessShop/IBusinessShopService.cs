/*
 * Declares shop reads by project id and batch inserts or partial updates of shop lists, with each
 * write reporting a bool.
 */
using WellaRen.Common.Application.BusinessShop.Dto;
using WellaRen.Common.Test;
using System.Collections.Generic;

namespace WellaRen.Common.Application.BusinessShop
{
    public interface IBusinessShopService : IDependency
    {
        List<OutputBusinessShop> GetBusinessShopByProjectId(int id);
        bool InsertBusinessShop(List<InputBusinessShop> bs);
        bool UpdateBusinessShop(List<InputBusinessShop> bs, List<string> modify);
    }
}
