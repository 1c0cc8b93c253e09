/*
 * Fetches a project's credential by ProjectId through the base SingleOrDefault, which treats one
 * credential per project as the expected case.
 */
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.Repository
{
    ///   <summary>
    /// 证件信息DAL类
    /// </summary>
    public class CredentialRespository : WellaRen.Common.RepositoryBase.Repository<Credential>, ICredentialRespository, IDependency
    {
        public Credential GetCredentialByProId(int id)
        {
            return SingleOrDefault(m => m.ProjectId == id);
        }
    }
}
