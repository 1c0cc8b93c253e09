using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Settings
{
    /// <summary>
    /// 终端导航仓储
    /// </summary>
    public partial interface IStandardNavRepository : IBaseRepository<Data.Model.Settings.StandardNav, int>
    {    }
}
