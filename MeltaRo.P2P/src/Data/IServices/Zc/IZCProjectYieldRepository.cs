using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Zc
{
    /// <summary>
    /// 项目收益仓储
    /// </summary>
    public partial interface IZCProjectYieldRepository : IBaseRepository<Data.Model.Zc.ZCProjectYield, int>
    {    }
}
