/*
 * Reads ZCIndustry rows whose FatherId equals the given id, so passing a parent's id returns its
 * direct children as a list.
 */
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;
using System.Collections.Generic;
using System.Linq;

namespace WellaRen.Common.Repository
{
    public class ZCIndustryRespository : Repository<ZCIndustry>, IZCIndustryRespository, IDependency
    {
        public List<ZCIndustry> GetIndustryList(int id)
        {
            return GetList(m => m.FatherId == id).ToList();
        }
    }
}
