/*
 * Repository for LoginLog that adds nothing to Repository<LoginLog>; all its behaviour comes from
 * that base.
 */
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;

namespace WellaRen.Common.Repository
{
    public class LoginLogRespository : Repository<LoginLog>, ILoginLogRespository, IDependency
    {

    }
}
