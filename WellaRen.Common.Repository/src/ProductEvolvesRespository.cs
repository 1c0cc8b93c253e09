/*
 * Repository for project progress entries whose one query returns all entries of a given
 * ProjectId, newest AddTime first, as a list that is empty when none match.
 */
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;

namespace WellaRen.Common.Repository
{
    public class ProductEvolvesRespository : Repository<ProductEvolves>, IProductEvolvesRespository, IDependency
    {

        public List<ProductEvolves> GetProductEvolvesListByProjectId(int pid)
        {
            List<ProductEvolves> pe = GetQuery().Where(m => m.ProjectId == pid).OrderByDescending(n => n.AddTime).ToList();
            return pe;
        }
    }
}
