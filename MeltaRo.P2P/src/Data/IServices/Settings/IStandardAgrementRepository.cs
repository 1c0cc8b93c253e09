using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Settings
{
    /// <summary>
    /// 协议仓储
    /// </summary>
    public partial interface IStandardAgrementRepository : IBaseRepository<Data.Model.Settings.StandardAgrement, int>
    {    }
}
