/*
 * Returns the latest awards by sorting rows on Id descending and keeping the first count rows. For
 * example, count 5 gives the five highest Ids, newest first.
 */
namespace WellaRen.Common.Repository
{
    using WellaRen.Common.IRepository;
    using WellaRen.Common.RepositoryBase;
    using WellaRen.Common.Test;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data.SqlClient;
    using System.Data;


    public class AwardRespository : Repository<WellaRen.Common.Models.Award>, IAwardRespository, IDependency
    {
        public List<Models.Award> GetAward(int count)
        {
            return this.GetQuery().OrderByDescending(n => n.Id).Take(count).ToList();
        }
    }
}
