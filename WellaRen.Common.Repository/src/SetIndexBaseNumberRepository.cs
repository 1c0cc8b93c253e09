/*
 * Reads the SetIndexBaseNumber table, which is used as a single record; GetBaseNumber returns the
 * first row in query order, or null when the table is empty.
 */
using System.Linq;
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;

namespace WellaRen.Common.Repository
{
    public class SetIndexBaseNumberRepository : Repository<SetIndexBaseNumber>, ISetIndexBaseNumberRepository,IDependency
    {
        public SetIndexBaseNumber GetBaseNumber()
        {
            return GetQuery().FirstOrDefault();
        }
    }
}
