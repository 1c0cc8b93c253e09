using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.UIs
{
    /// <summary>
    /// 友情链接仓储
    /// </summary>
    public partial interface ILinksRepository : IBaseRepository<Data.Model.UIs.Links, int>
    {    }
}
