/*
 * Repository for Auth records that declares no members beyond the generic Repository base.
 */
namespace WellaRen.Common.Repository
{
    using WellaRen.Common.IRepository;
    using WellaRen.Common.RepositoryBase;
    using WellaRen.Common.Test;

    public class AuthRespository : Repository<WellaRen.Common.Models.Auth>, IAuthRespository, IDependency
    {
    }
}
