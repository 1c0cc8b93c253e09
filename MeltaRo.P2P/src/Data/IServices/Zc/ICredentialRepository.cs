using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Zc
{
    /// <summary>
    /// 项目证件仓储
    /// </summary>
    public partial interface ICredentialRepository : IBaseRepository<Data.Model.Zc.Credential, int>
    {    }
}
