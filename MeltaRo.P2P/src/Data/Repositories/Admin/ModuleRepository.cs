using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Admin;

namespace MeltaRo.P2P.Data.Repositories.Admin
{
    /// <summary>
    /// 模块仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IModuleRepository))]
    public class ModuleRepository : EFRepositoryBase<Data.Model.Admins.Module, int>, IModuleRepository
    {
    }
}
