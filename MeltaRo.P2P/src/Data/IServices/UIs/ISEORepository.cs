using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.UIs
{
    /// <summary>
    /// SEO仓储
    /// </summary>
    public partial interface ISEORepository : IBaseRepository<Data.Model.UIs.SEO, int>
    {    }
}
