using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Zc;

namespace MeltaRo.P2P.Data.Repositories.Zc
{
    /// <summary>
    /// 首页基数仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(ISetIndexBaseNumberRepository))]
    public class SetIndexBaseNumberRepository : EFRepositoryBase<Data.Model.Zc.SetIndexBaseNumber, int>, ISetIndexBaseNumberRepository
    {
    }
}
