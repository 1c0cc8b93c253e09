/*
 * Exposes Seo entities through the generic repository base and adds no members of its own.
 */
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;

namespace WellaRen.Common.Repository
{
    public class SeoRespository : Repository<Seo>, ISeoRespository, IDependency
    {

    }
}
