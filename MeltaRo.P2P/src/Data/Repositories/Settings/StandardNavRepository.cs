using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Settings;

namespace MeltaRo.P2P.Data.Repositories.Settings
{
    /// <summary>
    /// 终端导航仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IStandardNavRepository))]
    public class StandardNavRepository : EFRepositoryBase<Data.Model.Settings.StandardNav, int>, IStandardNavRepository
    {
    }
}
