using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.User;

namespace MeltaRo.P2P.Data.Repositories.User
{
    /// <summary>
    /// 资金变动日志仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IChangeAssetsLogRepository))]
    public class ChangeAssetsLogRepository : EFRepositoryBase<Data.Model.User.ChangeAssetsLog, System.Guid>, IChangeAssetsLogRepository
    {
    }
}
