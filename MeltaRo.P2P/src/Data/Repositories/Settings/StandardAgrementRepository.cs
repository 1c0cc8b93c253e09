using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Settings;

namespace MeltaRo.P2P.Data.Repositories.Settings
{
    /// <summary>
    /// 协议仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IStandardAgrementRepository))]
    public class StandardAgrementRepository : EFRepositoryBase<Data.Model.Settings.StandardAgrement, int>, IStandardAgrementRepository
    {
    }
}
