/*
 * Repository for home-page images whose only query returns, as a list, the HomeImage rows whose
 * IsDeleted flag is false, in no set order.
 */
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;
using System.Collections.Generic;
using System.Linq;

namespace WellaRen.Common.Repository
{
    public class HomeImageRespository : Repository<HomeImage>, IHomeImageRespository, IDependency
    {

        public List<HomeImage> GetAllHomeImage()
        {
            return GetList(M => M.IsDeleted == false).ToList();
        }
    }
}
