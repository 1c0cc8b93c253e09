using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Zc;

namespace MeltaRo.P2P.Data.Repositories.Zc
{
    /// <summary>
    /// 页脚仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IFootPageRepository))]
    public class FootPageRepository : EFRepositoryBase<Data.Model.Zc.FootPage, int>, IFootPageRepository
    {
    }
}
