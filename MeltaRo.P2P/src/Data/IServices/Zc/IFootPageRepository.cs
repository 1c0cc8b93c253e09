using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Zc
{
    /// <summary>
    /// 页脚仓储
    /// </summary>
    public partial interface IFootPageRepository : IBaseRepository<Data.Model.Zc.FootPage, int>
    {    }
}
