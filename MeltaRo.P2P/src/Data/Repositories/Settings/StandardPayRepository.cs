using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Settings;

namespace MeltaRo.P2P.Data.Repositories.Settings
{
    /// <summary>
    /// 支付设置仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IStandardPayRepository))]
    public class StandardPayRepository : EFRepositoryBase<Data.Model.Settings.StandardPay, int>, IStandardPayRepository
    {
    }
}
