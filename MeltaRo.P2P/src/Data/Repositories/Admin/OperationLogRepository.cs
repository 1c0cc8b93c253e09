using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Admin;

namespace MeltaRo.P2P.Data.Repositories.Admin
{
    /// <summary>
    /// 操作日志仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IOperationLogRepository))]
    public class OperationLogRepository : EFRepositoryBase<Data.Model.Admins.OperationLog, System.Guid>, IOperationLogRepository
    {
    }
}
