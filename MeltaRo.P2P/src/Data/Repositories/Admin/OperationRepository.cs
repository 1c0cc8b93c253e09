using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Admin;

namespace MeltaRo.P2P.Data.Repositories.Admin
{
    /// <summary>
    /// 操作仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IOperationRepository))]
    public class OperationRepository : EFRepositoryBase<Data.Model.Admins.Operation, System.Guid>, IOperationRepository
    {
    }
}
