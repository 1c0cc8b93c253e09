using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Admin
{
    /// <summary>
    /// 操作仓储
    /// </summary>
    public partial interface IOperationRepository : IBaseRepository<Data.Model.Admins.Operation, System.Guid>
    {    }
}
