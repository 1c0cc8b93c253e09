using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.UIs;

namespace MeltaRo.P2P.Data.Repositories.UIs
{
    /// <summary>
    /// 友情链接仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(ILinksRepository))]
    public class LinksRepository : EFRepositoryBase<Data.Model.UIs.Links, int>, ILinksRepository
    {
    }
}
