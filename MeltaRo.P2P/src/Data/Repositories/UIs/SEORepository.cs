using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.UIs;

namespace MeltaRo.P2P.Data.Repositories.UIs
{
    /// <summary>
    /// SEO仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(ISEORepository))]
    public class SEORepository : EFRepositoryBase<Data.Model.UIs.SEO, int>, ISEORepository
    {
    }
}
