using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Admin
{
    /// <summary>
    /// 操作日志仓储
    /// </summary>
    public partial interface IOperationLogRepository : IBaseRepository<Data.Model.Admins.OperationLog, System.Guid>
    {    }
}
