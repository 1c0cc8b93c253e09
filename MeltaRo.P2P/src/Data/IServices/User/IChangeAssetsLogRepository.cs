using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.User
{
    /// <summary>
    /// 资金变动日志仓储
    /// </summary>
    public partial interface IChangeAssetsLogRepository : IBaseRepository<Data.Model.User.ChangeAssetsLog, System.Guid>
    {    }
}
