using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Zc
{
    /// <summary>
    /// 产品进展仓储
    /// </summary>
    public partial interface IProductEvolvesRepository : IBaseRepository<Data.Model.Zc.ProductEvolves, int>
    {    }
}
