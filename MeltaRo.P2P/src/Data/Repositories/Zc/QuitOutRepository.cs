using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Zc;

namespace MeltaRo.P2P.Data.Repositories.Zc
{
    /// <summary>
    /// 退出机制仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IQuitOutRepository))]
    public class QuitOutRepository : EFRepositoryBase<Data.Model.Zc.QuitOut, int>, IQuitOutRepository
    {
    }
}
