using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Admin
{
    /// <summary>
    /// 模块仓储
    /// </summary>
    public partial interface IModuleRepository : IBaseRepository<Data.Model.Admins.Module, int>
    {    }
}
