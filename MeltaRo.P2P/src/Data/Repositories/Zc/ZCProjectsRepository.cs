using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Zc;

namespace MeltaRo.P2P.Data.Repositories.Zc
{
    /// <summary>
    /// 众筹项目仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IZCProjectsRepository))]
    public class ZCProjectsRepository : EFRepositoryBase<Data.Model.Zc.ZCProjects, int>, IZCProjectsRepository
    {
    }
}
