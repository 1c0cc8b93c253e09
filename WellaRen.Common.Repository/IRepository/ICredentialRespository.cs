/*
 * Declares one read returning a single Credential for an int id.
 */
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by CredentialRespository.
    /// </summary>
    public interface ICredentialRespository : IDependency
    {
        Credential GetCredentialByProId(int id);
    }
}
