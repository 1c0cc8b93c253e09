using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Zc;

namespace MeltaRo.P2P.Data.Repositories.Zc
{
    /// <summary>
    /// 项目收益仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IZCProjectYieldRepository))]
    public class ZCProjectYieldRepository : EFRepositoryBase<Data.Model.Zc.ZCProjectYield, int>, IZCProjectYieldRepository
    {
    }
}
