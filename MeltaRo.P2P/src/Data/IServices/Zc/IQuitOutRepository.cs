using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Zc
{
    /// <summary>
    /// 退出机制仓储
    /// </summary>
    public partial interface IQuitOutRepository : IBaseRepository<Data.Model.Zc.QuitOut, int>
    {    }
}
