using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Zc
{
    /// <summary>
    /// 首页基数仓储
    /// </summary>
    public partial interface ISetIndexBaseNumberRepository : IBaseRepository<Data.Model.Zc.SetIndexBaseNumber, int>
    {    }
}
