using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Zc;

namespace MeltaRo.P2P.Data.Repositories.Zc
{
    /// <summary>
    /// 项目证件仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(ICredentialRepository))]
    public class CredentialRepository : EFRepositoryBase<Data.Model.Zc.Credential, int>, ICredentialRepository
    {
    }
}
